/*
 * Builds a read-only grid that counts, for every person linked to the department's collectives,
 * the distinct activities they are cast in during Period, and prints it through
 * frmGridPrintDialog. OnLoad calls FillGrid once, so Department and Period must be set before the
 * form is shown. The print button passes the grid as it stands, with Department and Period as its
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.Forms.Printing;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Chor.Forms
{
    /// <summary>
    /// The statistic of a department's collectives over a period: per member the activities cast (cancelled casts left out),
    /// by activity type, and the performances and rehearsals in all; printed through the grid print dialog.
    /// </summary>
    public class PrintCollectivStatisticReportDialog : Form
    {
        private readonly C1FlexGrid fg = new C1FlexGrid { Dock = DockStyle.Fill, AllowEditing = false };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
        private readonly Button btnPrint = new Button { Text = "Print" };

        public PrintCollectivStatisticReportDialog()
        {
            Text = "Collective statistic";
            StartPosition = FormStartPosition.CenterParent;
            Width = 720;
            Height = 480;
            CancelButton = btnClose;
            pnlButtons.Controls.AddRange(new Control[] { btnClose, btnPrint });
            Controls.AddRange(new Control[] { fg, pnlButtons });
            // Each click opens a new print dialog, modal to this form.
            btnPrint.Click += (s, e) => new frmGridPrintDialog(fg, new GridPrintOptions { DialogCaption = Text, DocumentCaption = Text, DocumentDescription = Department + " " + Period }).ShowDialog(this);
        }

        public Zeitraum Period { get; set; }

        public ts_DataDienstplanArten Department { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillGrid();
        }

        /// <summary>Fills one row per collective member, one column per activity type and the sums of performances and rehearsals.</summary>
        internal void FillGrid()
        {
            // Collectives without a person are dropped. A person in two collectives gets two rows,
            // because persons are not deduplicated.
            List<ts_DataPersonal> persons = Department == null ? new List<ts_DataPersonal>()
                : Department.DepartmentCollectives.Select(n => n.Person).Where(p => p != null).ToList();
            // The cast query is skipped when there are no persons. Removing casts without an
            // activity guarantees that c.Auff is never null further down.
            List<ts_DataBesetzungData> casts = persons.Count == 0 ? new List<ts_DataBesetzungData>()
                : new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter { Period = Period, Persons = persons, PreloadActivities = true }).Where(c => !c.IsCanceled && c.Auff != null).ToList();
            // Activity types are deduplicated by AuffTNr, keeping the first instance, and sorted
            // by name; this gives the column order.
            List<ts_DataAuffTyp> types = casts.Select(c => c.Auff.AuffTyp).Where(t => t != null).GroupBy(t => t.AuffTNr).Select(g => g.First()).OrderBy(t => t.Name).ToList();
            // Column 0 holds names, 1 to n the types, n+1 performances and n+2 rehearsals. For
            // example, 2 types give 5 columns, with Performance at 3 and Rehearsal at 4.
            fg.Cols.Count = types.Count + 3;
            // Row 0 is the header; person r goes in row r+1. With no department, the grid is just
            // this header row over three columns.
            fg.Rows.Count = persons.Count + 1;
            fg[0, 0] = Department == null ? string.Empty : Department.ToString();
            for (int c = 0; c < types.Count; c++)
                fg[0, c + 1] = types[c].Name;
            fg[0, types.Count + 1] = Perf_Reh.Performance.ToString();
            fg[0, types.Count + 2] = Perf_Reh.Rehearsal.ToString();
            for (int r = 0; r < persons.Count; r++)
            {
                // Grouping by AuffNr counts an activity once even if the person holds several
                // roles in it.
                List<ts_DataAuff> activities = casts.Where(c => c.PersNr == persons[r].PersNr).Select(c => c.Auff).GroupBy(a => a.AuffNr).Select(g => g.First()).ToList();
                fg[r + 1, 0] = persons[r].Suchname;
                for (int c = 0; c < types.Count; c++)
                    fg[r + 1, c + 1] = activities.Count(a => a.AuffTyp != null && a.AuffTyp.AuffTNr == types[c].AuffTNr);
                // The sums use PerfReh, so a typed activity that is neither a performance nor a
                // rehearsal counts in its type column but in neither sum.
                fg[r + 1, types.Count + 1] = activities.Count(a => a.AuffTyp != null && a.AuffTyp.PerfReh == Perf_Reh.Performance);
                fg[r + 1, types.Count + 2] = activities.Count(a => a.AuffTyp != null && a.AuffTyp.PerfReh == Perf_Reh.Rehearsal);
            }
        }
    }
}
