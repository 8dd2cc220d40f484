/*
 * Shows two lists for a set of cast entries. The first gives each entry's role, state name,
 * cancelled mark and note. The second gives every cast replacement of the activity in which one of
 * the entries' persons is either the one replaced or the replacement. Everything is loaded in the
 * constructor. PersonName is shared with frmCastReplacements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Chor.Forms
{
    /// <summary>The cast entries of a person in an activity (cancelled ones too) and the activity's cast replacements of the person.</summary>
    public class frmCastHistory : Form
    {
        private readonly ListView lvCasts = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly ListView lvReplacements = new ListView { Dock = DockStyle.Bottom, Height = 140, View = View.Details, FullRowSelect = true };
        private readonly Button btnClose = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

        public frmCastHistory(IList<ts_DataBesetzungData> casts, ts_DataAuff activity)
        {
            Text = activity == null ? string.Empty : activity.ToString();
            StartPosition = FormStartPosition.CenterParent;
            Width = 560;
            Height = 400;
            CancelButton = btnClose;
            lvCasts.Columns.Add("Role", 160);
            lvCasts.Columns.Add("State", 120);
            lvCasts.Columns.Add("Cancelled", 80);
            lvCasts.Columns.Add("Note", 180);
            lvReplacements.Columns.Add("Date", 120);
            lvReplacements.Columns.Add("Cast", 140);
            lvReplacements.Columns.Add("Replacement", 140);
            lvReplacements.Columns.Add("Note", 140);
            // The button is docked first at the bottom, the replacement list goes above it, and
            // the cast list fills the rest.
            Controls.AddRange(new Control[] { lvCasts, lvReplacements, btnClose });
            // The persons of the cast entries drive the replacement filter, so an empty cast list
            // shows no replacements.
            var persons = new HashSet<int>();
            foreach (ts_DataBesetzungData cast in casts)
            {
                persons.Add(cast.PersNr);
                // The state is looked up by CastStatusID for each cast; an id missing from the
                // cache shows an empty state.
                ts_DataCastStatus state = ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(ts_BasicData.DataBesetzungStatus).FirstOrDefault(s => s.CastStatusID == cast.CastStatusID);
                lvCasts.Items.Add(new ListViewItem(new[] { cast.BesetzungStd == null ? string.Empty : cast.BesetzungStd.Rolle, state == null ? string.Empty : state.Name, cast.IsCanceled ? "x" : string.Empty, cast.Note }));
            }
            // Without an activity, only the cast list is filled.
            if (activity == null)
                return;
            foreach (ts_DataHistoryCast replacement in new ts_DataHistoryCast_C(ts_evt.aktConnection, activity, null)
                .Where(r => persons.Contains(r.PersNr) || (r.ReplacementPersNr != null && persons.Contains(r.ReplacementPersNr.Value))))
            {
                // "g" is the short date and time in the current culture.
                lvReplacements.Items.Add(new ListViewItem(new[] { replacement.Datum.ToString("g"), PersonName(replacement.PersNr), PersonName(replacement.ReplacementPersNr), replacement.Note }));
            }
        }

        internal static string PersonName(int? persNr)
        {
            // A null or 0 number counts as no person and gives an empty name. This version shows
            // Suchname, while HistoryCastConverter shows Fullname.
            ts_DataPersonal person = persNr == null || persNr.Value == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(persNr.Value);
            return person == null ? string.Empty : person.Suchname;
        }
    }
}
