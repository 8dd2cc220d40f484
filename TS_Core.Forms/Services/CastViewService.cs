/*
 * Implements the cast dialogs as SelectionDialog lists and turns a cancel or an empty pick into a
 * result built as cancelled, except the delete list, which returns null. The cast details dialog
 * is built in code; it writes the checkbox and the value back into the entry and saves it,
 * reporting a failed save through the message service.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>The ICastViewService registered by the program start: its dialogs are lists to pick from.</summary>
    public class CastViewService : ICastViewService
    {
        private readonly IMessageService m_messageService;

        public CastViewService(IMessageService messageService, ICastService castService)
        {
            m_messageService = messageService;
            CastService = castService;
        }

        public ICastService CastService { get; private set; }

        /// <summary>Offers the unlocked persons of the basic casts, each in the role at the basic cast's position.</summary>
        public OperationResult<IEnumerable<CastInfo>> ShowCastDialog(IEnumerable<ts_DataBesetzungStdSoli> basicCasts, ts_DataAuff activity, Zeitraum period, bool multiSelect)
        {
            // One candidate per unlocked person of each basic cast, taking the person from the
            // tuple's second item together with the basic cast's role and sort position.
            IEnumerable<CastInfo> casts = basicCasts.SelectMany(bc => bc.GetUnLockedPersons().Select(p => new CastInfo(p.Item2, bc.BesetzungStd, bc.BesSort, bc.BesSort)));
            // The caption is the activity's text followed by the period in the hour-minute-second
            // range format.
            return ShowCastDialog(casts, activity + " " + period.ToString(ts_TimeFormat.HH_MI_SS_DASH_HH_MI_SS), multiSelect);
        }

        public OperationResult<IEnumerable<CastInfo>> ShowCastDialog(IEnumerable<CastInfo> casts, string caption, bool multiSelect)
        {
            // Each line shows the person's text in format R and the role's export text in
            // brackets, which is empty when there is no role.
            IList<CastInfo> chosen = SelectionDialog.Select(caption, casts, c => c.Person.ToString("R") + " (" + (c.Role == null ? string.Empty : c.Role.RoleExport) + ")", multiSelect);
            // A null pick becomes a result built with an empty string and true; otherwise the
            // result carries the chosen casts.
            return chosen == null ? new OperationResult<IEnumerable<CastInfo>>(string.Empty, true) : new OperationResult<IEnumerable<CastInfo>>(chosen);
        }

        public IEnumerable<ts_DataBesetzungData> ShowDeleteCastDialog(IEnumerable<ts_DataBesetzungData> cast, string caption)
        {
            // Always multi select, and it returns null when cancelled or when nothing is ticked; a
            // missing person or role shows as empty text.
            return SelectionDialog.Select(caption, cast, c => (c.Person == null ? string.Empty : c.Person.ToString("R")) + " (" + (c.BesetzungStd == null ? string.Empty : c.BesetzungStd.RoleExport) + ")", true);
        }

        public void ShowDeleteCastMessages(IList<string> messages)
        {
            // All messages are shown together, one per line, in a single topmost warning; an empty
            // list shows nothing.
            if (messages.Count > 0)
                m_messageService.ShowWarningTopMost(string.Join("\n", messages));
        }

        /// <summary>A dialog of the entry: its activity and role, whether it is canceled and its creditable value; OK saves it.</summary>
        public bool OpenCastDetailsDialog(ts_DataBesetzungData cast, ts_DataDienstplanArten department)
        {
            using (var form = new Form { Text = cast.Rolle, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
                panel.Controls.Add(new Label { Text = cast.Auff + " " + cast.Period.PrettyPrint() + (department == null ? string.Empty : " (" + department.Name + ")"), AutoSize = true });
                var canceled = new CheckBox { Text = "Canceled", Checked = cast.IsCanceled, AutoSize = true };
                // A missing creditable value shows as an empty box, and a present value is shown
                // in the current culture.
                var creditable = new TextBox { Text = cast.CreditableValue == null ? string.Empty : cast.CreditableValue.Value.ToString(CultureInfo.CurrentCulture), Width = 80 };
                panel.Controls.Add(canceled);
                panel.Controls.Add(new Label { Text = "Creditable value", AutoSize = true });
                panel.Controls.Add(creditable);
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { AutoSize = true };
                buttons.Controls.AddRange(new Control[] { ok, cancel });
                panel.Controls.Add(buttons);
                form.Controls.Add(panel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Cancel returns false before anything is changed.
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                double value;
                cast.IsCanceled = canceled.Checked;
                // Text that does not parse in the current culture, including an empty box, clears
                // the creditable value.
                cast.CreditableValue = double.TryParse(creditable.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out value) ? value : (double?)null;
                string message;
                // A failed save shows its message and returns false, while the changed fields stay
                // set on the entry.
                if (!cast.Save(out message))
                {
                    m_messageService.ShowError(message);
                    return false;
                }
                return true;
            }
        }

        public OperationResult<ts_DataBesetzungStd> ShowRoleSelector(IEnumerable<ts_DataBesetzungStd> roles)
        {
            IList<ts_DataBesetzungStd> chosen = SelectionDialog.Select("Roles", roles, r => r.RoleExport, false);
            // Single select, so the first chosen item is the only one.
            return chosen == null ? new OperationResult<ts_DataBesetzungStd>(string.Empty, true) : new OperationResult<ts_DataBesetzungStd>(chosen.First());
        }
    }
}
