/*
 * Lists the season subscriptions of the activity's season for checking and exposes the checked
 * ones. Subscriptions the activity already has start checked, matched by AboNr. OK and Cancel only
 * close with their result, so the caller reads Subscriptions after OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>The season subscriptions of the activity's season to check; the activity's own are checked.</summary>
    public class ActivitySubscriptionDialog : Form
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Name = "subscriptions", CheckOnClick = true, DisplayMember = "Bez", Location = new Point(10, 10), Size = new Size(300, 220) };

        public ActivitySubscriptionDialog(ts_DataAuff activity)
        {
            Text = activity.ToString();
            ClientSize = new Size(320, 280);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            HashSet<int> own = new HashSet<int>(activity.Subscriptions.Select(s => s.AboNr));
            // Without a season an empty season list is passed, so the list is loaded for no
            // season.
            IEnumerable<ts_DataSpielzeit> seasons = activity.Season == null ? Enumerable.Empty<ts_DataSpielzeit>() : new[] { activity.Season };
            foreach (ts_DataAboSpz subscription in new ts_DataAboSpz_C(ts_evt.aktConnection, seasons))
                m_list.Items.Add(subscription, own.Contains(subscription.AboNr));
            var ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(140, 240) };
            var cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(230, 240) };
            Controls.AddRange(new Control[] { m_list, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The checked season subscriptions.</summary>
        public IEnumerable<ts_DataAboSpz> Subscriptions
        {
            // A list taken at the moment it is read.
            get { return m_list.CheckedItems.Cast<ts_DataAboSpz>().ToList(); }
        }
    }
}
