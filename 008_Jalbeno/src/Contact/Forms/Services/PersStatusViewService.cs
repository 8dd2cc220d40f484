using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms.Services
{
    /// <summary>
    /// The dialogs of absences: an absence edited in a property grid (saved with OK), and the overlaps of absences
    /// with other appointments, which the user confirms (each checked one is applied, each unchecked one rejected).
    /// </summary>
    public class PersStatusViewService : IPersStatusViewService
    {
        private readonly IMessageService m_messageService;

        public PersStatusViewService(IMessageService messageService)
        {
            m_messageService = messageService;
        }

        public bool OpenPersStatusDetailsDialog(ts_DataPersStatus status)
        {
            using (var form = new Form { Text = status.ToString(), Width = 450, Height = 500, StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = status, ToolbarVisible = false };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { grid, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
            }
            string message;
            if (!status.Save(out message))
            {
                m_messageService.ShowError(message);
                return false;
            }
            return true;
        }

        public OperationResult ShowPersStatusOperlaps(IList<ICheckObjects> checkObjects)
        {
            var control = new ctrlCheckObjects(checkObjects) { Caption = "Overlapping appointments" };
            if (new frmTaskDialogLayout(control).ShowDialog() != DialogResult.OK)
                return OperationResult.Canceled();
            foreach (ICheckObjects checkObject in checkObjects)
            {
                if (!checkObject.Perform())
                    return OperationResult.Failed(checkObject.Text);
            }
            return OperationResult.Succeeded();
        }
    }
}
