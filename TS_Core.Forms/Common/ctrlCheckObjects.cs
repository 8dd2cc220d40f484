using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// Lists objects the user confirms (checks) before an operation, each with its messages; with
    /// SetOKEnabledOnlyIfEveryChecked the operation may go on only when every object is checked. Shown
    /// in a <see cref="frmTaskDialogLayout"/>.
    /// </summary>
    public class ctrlCheckObjects : UserControl, ITaskDialogContent
    {
        private readonly IList<ICheckObjects> m_checkObjects;
        private readonly Label m_lblText = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 36 };
        private readonly CheckedListBox m_lstObjects = new CheckedListBox { Name = "lstObjects", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly TextBox m_txtMessages = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 80, ScrollBars = ScrollBars.Vertical };
        private readonly Button m_btnPrint = new Button { Name = "btnPrint", Text = "Print", Dock = DockStyle.Bottom, Visible = false };
        private EventHandler m_printEvent;
        private string m_okText;
        private bool m_updatingText;

        public ctrlCheckObjects(IList<ICheckObjects> checkObjects)
        {
            m_checkObjects = checkObjects;
            Size = new Size(420, 260);
            Controls.AddRange(new Control[] { m_lstObjects, m_txtMessages, m_btnPrint, m_lblText });
            m_btnPrint.Click += (s, e) =>
            {
                if (m_printEvent != null)
                    m_printEvent(this, EventArgs.Empty);
            };
            foreach (ICheckObjects checkObject in checkObjects)
                m_lstObjects.Items.Add(ItemText(checkObject), checkObject.Checked);
            m_txtMessages.Text = string.Join(Environment.NewLine, MessageLines(checkObjects));
            m_lstObjects.ItemCheck += (s, e) =>
            {
                if (m_updatingText)
                    return;
                m_checkObjects[e.Index].Checked = e.NewValue == CheckState.Checked;
                int index = e.Index;
                BeginInvoke((Action)(() => UpdateItemText(index)));
                OnOkTextChanged();
            };
        }

        /// <summary>The messages of the objects and of the objects listed under them, each after the object's text.</summary>
        private static IEnumerable<string> MessageLines(IEnumerable<ICheckObjects> checkObjects)
        {
            return checkObjects.SelectMany(c => c.Messages.Select(m => c.Text + ": " + m.Text).Concat(MessageLines(c.CheckObjects)));
        }

        public string Caption { get; set; }

        /// <summary>The width of the column before the objects' texts that says what their check means (their true and false texts).</summary>
        public int CheckingColWidth
        {
            get { return m_lstObjects.CustomTabOffsets.Count == 0 ? 0 : m_lstObjects.CustomTabOffsets[0]; }
            set
            {
                m_lstObjects.CustomTabOffsets.Clear();
                m_lstObjects.CustomTabOffsets.Add(value);
                m_lstObjects.UseCustomTabOffsets = true;
                m_lstObjects.UseTabStops = true;
            }
        }

        /// <summary>Shows what the object's new check means.</summary>
        private void UpdateItemText(int index)
        {
            m_updatingText = true;
            try
            {
                m_lstObjects.Items[index] = ItemText(m_checkObjects[index]);
                m_lstObjects.SetItemChecked(index, m_checkObjects[index].Checked);
            }
            finally
            {
                m_updatingText = false;
            }
        }

        /// <summary>The object's text after what its check means, when it says so.</summary>
        private static string ItemText(ICheckObjects checkObject)
        {
            string state = checkObject.Checked ? checkObject.TrueText : checkObject.FalseText;
            return string.IsNullOrEmpty(state) ? checkObject.Text : state + "\t" + checkObject.Text;
        }

        public override string Text
        {
            get { return m_lblText.Text; }
            set { m_lblText.Text = value; }
        }

        public string Description { get; set; }

        /// <summary>The text of the OK button; {0} in it stands for the number of checked objects.</summary>
        public string OKTextFormat { get; set; }

        public string OKText
        {
            get { return m_okText ?? string.Format(OKTextFormat ?? "OK", m_checkObjects.Count(c => c.Checked)); }
            set { m_okText = value; }
        }

        public string CancelText { get; set; }

        public bool SetOKEnabledOnlyIfEveryChecked { get; set; }

        /// <summary>Whether the operation may go on with the objects as checked.</summary>
        public bool IsOkEnabled
        {
            get { return !SetOKEnabledOnlyIfEveryChecked || m_checkObjects.All(c => c.Checked); }
        }

        /// <summary>Raised when the checks change the OK button's text or state.</summary>
        public event OkChangeEventHandler OkTextChanged;

        /// <summary>Raised when the user asks to print the list; a print button is shown while someone listens.</summary>
        public event EventHandler PrintEvent
        {
            add
            {
                m_printEvent += value;
                m_btnPrint.Visible = m_printEvent != null;
            }
            remove
            {
                m_printEvent -= value;
                m_btnPrint.Visible = m_printEvent != null;
            }
        }

        /// <summary>Runs the actions the checks chose; false when one failed.</summary>
        public bool PerformActions()
        {
            bool success = true;
            foreach (ICheckObjects checkObject in m_checkObjects)
                success &= checkObject.Perform();
            return success;
        }

        public event OkChangeEventHandler CancelChanged;

        private void OnOkTextChanged()
        {
            OkChangeEventHandler handler = OkTextChanged;
            if (handler != null)
                handler(new OkChangeEventArgs(IsOkEnabled));
        }

        Control ITaskDialogContent.ContentControl
        {
            get { return this; }
        }

        string ITaskDialogContent.OkText
        {
            get { return OKText; }
        }

        Image ITaskDialogContent.Symbol
        {
            get { return null; }
        }

        string ITaskDialogContent.Instruction
        {
            get { return Caption; }
        }

        string ITaskDialogContent.Content
        {
            get { return Description; }
        }

        public frmTaskDialogLayout Dialog { get; set; }

        /// <summary>Confirming runs the actions the checks chose.</summary>
        DialogResult ITaskDialogContent.OnOk()
        {
            PerformActions();
            return DialogResult.OK;
        }

        DialogResult ITaskDialogContent.OnCancel()
        {
            return DialogResult.Cancel;
        }

        void ITaskDialogContent.OnClose(DialogResult result)
        {
        }
    }
}
