/*
 * A modal dialog that edits one task. On Load it picks an editor control by TaskType, puts it into
 * the fill panel and shows the editor's caption and description. On OK it takes the task from the
 * editor, saves it and closes with OK. Because the editor is built on Load, the caller must set
 * TaskType and Task before showing the dialog. Any failure is shown through the message service,
 * and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    /// <summary>Edits a daily or a free (time-span) task in the editor of its kind and saves it on OK.</summary>
    public class frmEditTask : Form
    {
        private readonly Label m_lblCaption = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label m_lblDescription = new Label { Dock = DockStyle.Top, Height = 34 };
        private readonly Panel m_pnlEditor = new Panel { Dock = DockStyle.Fill };
        private readonly IMessageService m_messageService;
        private ITaskEditor m_taskEditor;

        public frmEditTask()
        {
            m_messageService = Dependency.Resolve<IMessageService>();
            ClientSize = new Size(460, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // No DialogResult here, so OK does not close the dialog by itself; BtnOk_Click sets it
            // only after a successful save.
            var btnOk = new Button { Text = "OK" };
            var btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            // The fill panel is added first, so it is docked last and takes the space the labels
            // and buttons leave. The caption, added last, is docked first and ends up above the
            // description.
            Controls.AddRange(new Control[] { m_pnlEditor, buttons, m_lblDescription, m_lblCaption });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += BtnOk_Click;
            Load += FrmEditTask_Load;
        }

        public TaskType TaskType { get; set; }

        public ts_DataAuffTechAufgabe Task { get; set; }

        private void FrmEditTask_Load(object sender, EventArgs e)
        {
            // Every TaskType other than UnboundTask gets the daily-task editor; both editors start
            // from the current Task.
            m_taskEditor = TaskType == TaskType.UnboundTask ? (ITaskEditor)new ctrlTimeUnBoundTask(Task) : new ctrlDailyTasks(Task);
            Text = m_lblCaption.Text = m_taskEditor.Caption;
            m_lblDescription.Text = m_taskEditor.Description;
            m_taskEditor.Control.Dock = DockStyle.Fill;
            m_pnlEditor.Controls.Add(m_taskEditor.Control);
        }

        /// <summary>The dialog stays open when the editor gives no task or the task cannot be saved.</summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                ts_DataAuffTechAufgabe task = m_taskEditor.GetTask();
                if (task == null)
                    return;
                string message;
                // The save message becomes the exception text, so it reaches the user through the
                // same catch as any other error.
                if (!task.Save(out message))
                    throw new InvalidOperationException(message);
                // The saved task replaces the property so the caller can read it once the dialog
                // returns OK.
                Task = task;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exception)
            {
                m_messageService.ShowError(exception);
            }
        }
    }
}
