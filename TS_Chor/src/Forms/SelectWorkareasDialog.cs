/*
 * A checked-list dialog that offers every work area of a department, pre-ticks those whose
 * ArbeitsbereichId is in the given selection, and returns the ticked ones. ShowWorkareasDialog
 * builds, shows and disposes the dialog and wraps the result, so callers never hold the form.
 * Because matching is by id, the selection may hold other instances of the same work areas.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Chor.Forms
{
    /// <summary>Chooses the work areas (e.g. instruments, voices) of a department the planner shows; none ticked means all.</summary>
    public class SelectWorkareasDialog : Form
    {
        /// <summary>
        /// CheckOnClick toggles a tick on the first click instead of needing a select and then a
        /// second click.
        /// </summary>
        private readonly CheckedListBox clbWorkAreas = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Label lblDescription = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// OK closes the form through its DialogResult; no handler is involved.
        /// </summary>
        private readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public SelectWorkareasDialog(ts_DataDienstplanArten department, IEnumerable<ts_DataArbeitsbereich> selected, IEnsembleCastViewSettings viewSettings)
        {
            // A null viewSettings leaves the caption and description empty. department, by
            // contrast, is dereferenced below without a check.
            Text = viewSettings == null ? string.Empty : viewSettings.WorkAreaSelectorCaption;
            lblDescription.Text = viewSettings == null ? string.Empty : viewSettings.WorkAreaSelectorDescription;
            StartPosition = FormStartPosition.CenterParent;
            Width = 320;
            Height = 420;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.AddRange(new Control[] { clbWorkAreas, lblDescription, pnlButtons });
            // A null selection is treated as empty, so nothing is pre-ticked; repeated ids
            // collapse in the set.
            var chosen = new HashSet<int>((selected ?? Enumerable.Empty<ts_DataArbeitsbereich>()).Select(w => w.ArbeitsbereichId));
            foreach (ts_DataArbeitsbereich workArea in department.Arbeitsbereiche)
                clbWorkAreas.Items.Add(workArea, chosen.Contains(workArea.ArbeitsbereichId));
        }

        /// <summary>The ticked work areas.</summary>
        public List<ts_DataArbeitsbereich> SelectedWorkAreas
        {
            // Returns a new list on every call, in list order; it is empty when nothing is ticked.
            get { return clbWorkAreas.CheckedItems.Cast<ts_DataArbeitsbereich>().ToList(); }
        }

        /// <summary>Shows the dialog; the ticked work areas, or canceled by the user.</summary>
        public static OperationResult<List<ts_DataArbeitsbereich>> ShowWorkareasDialog(ts_DataDienstplanArten department, IEnumerable<ts_DataArbeitsbereich> selected, IEnsembleCastViewSettings viewSettings)
        {
            using (var dialog = new SelectWorkareasDialog(department, selected, viewSettings))
            {
                // Any result other than OK, including closing through the window's close box,
                // takes the second branch. SelectedWorkAreas is read before the using block
                // disposes the form.
                return dialog.ShowDialog() == DialogResult.OK
                    ? new OperationResult<List<ts_DataArbeitsbereich>>(dialog.SelectedWorkAreas)
                    : new OperationResult<List<ts_DataArbeitsbereich>>(true);
            }
        }
    }
}
