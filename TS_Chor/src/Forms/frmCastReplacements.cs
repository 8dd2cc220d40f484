/*
 * Lists the cast replacements of an activity, loaded in the constructor, and looks up each entry's
 * role. The optional role goes straight into the replacement query, while the owner filter is
 * applied here row by row. Names come from frmCastHistory.PersonName.
 */
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Chor.Forms
{
    /// <summary>The cast replacements of an activity in the roles of an owner group (of one role when one is given): who was replaced by whom, when and why.</summary>
    public class frmCastReplacements : Form
    {
        private readonly ListView lvReplacements = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Button btnClose = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

        public frmCastReplacements(ts_DataAuff activity, ts_DataGroup owner, ts_DataBesetzungStd role = null)
        {
            Text = activity == null ? string.Empty : activity.ToString();
            StartPosition = FormStartPosition.CenterParent;
            Width = 640;
            Height = 360;
            CancelButton = btnClose;
            lvReplacements.Columns.Add("Date", 120);
            lvReplacements.Columns.Add("Role", 140);
            lvReplacements.Columns.Add("Cast", 120);
            lvReplacements.Columns.Add("Replacement", 120);
            lvReplacements.Columns.Add("Note", 120);
            Controls.AddRange(new Control[] { lvReplacements, btnClose });
            // Without an activity, the list stays empty.
            if (activity == null)
                return;
            foreach (ts_DataHistoryCast replacement in new ts_DataHistoryCast_C(ts_evt.aktConnection, activity, role))
            {
                // Each replacement with a role id runs its own query, with no caching. A null
                // RolleId, or a role that is not found, gives no role.
                ts_DataBesetzungStd replacedRole = replacement.RolleId == null ? null : new ts_DataBesetzungStd_C(ts_evt.aktConnection, replacement.RolleId.Value).FirstOrDefault();
                // A row is skipped only when both an owner and a role are known and they differ.
                // For example, owner GruppeID 7 against BesitzerID 3 is skipped. Rows without a
                // role, and all rows when the owner is null, are kept.
                if (owner != null && replacedRole != null && replacedRole.BesitzerID != owner.GruppeID)
                    continue;
                lvReplacements.Items.Add(new ListViewItem(new[] { replacement.Datum.ToString("g"), replacedRole == null ? string.Empty : replacedRole.Rolle,
                    frmCastHistory.PersonName(replacement.PersNr), frmCastHistory.PersonName(replacement.ReplacementPersNr), replacement.Note }));
            }
        }
    }
}
