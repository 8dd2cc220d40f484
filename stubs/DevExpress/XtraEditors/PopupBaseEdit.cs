// Stand-in for DevExpress.XtraEditors.PopupBaseEdit (DevExpress): a button editor whose first
// button (or Alt+Down, F4) opens a drop-down under it.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
    public abstract class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown m_dropDown;
        private PopupCloseMode m_closeMode;

        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;

        /// <summary>Raised after the drop-down closed.</summary>
        public event DevExpress.XtraEditors.Controls.ClosedEventHandler Closed;

        [Browsable(false)]
        public bool IsPopupOpen
        {
            get { return m_dropDown != null; }
        }

        /// <summary>Opens the drop-down unless a QueryPopUp handler cancels.</summary>
        public void ShowPopup()
        {
            if (IsPopupOpen) return;
            var args = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(this, args);
            if (args.Cancel) return;
            var content = CreatePopupControl();
            m_closeMode = PopupCloseMode.Cancel;
            m_dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size };
            m_dropDown.Items.Add(host);
            m_dropDown.Closing += DropDown_Closing;
            m_dropDown.Closed += (s, e) =>
            {
                var mode = m_closeMode;
                m_dropDown = null;
                OnPopupClosed(mode);
                if (Closed != null) Closed(this, new DevExpress.XtraEditors.Controls.ClosedEventArgs());
            };
            // No Popup event follows the opening in this stub, while DevExpress raises Popup once
            // the drop-down is shown.
            m_dropDown.Show(this, 0, Height);
            content.Focus();
        }

        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            var args = new CancelEventArgs();
            if (QueryCloseUp != null) QueryCloseUp(this, args);
            if (args.Cancel) e.Cancel = true;
        }

        public void ClosePopup(PopupCloseMode closeMode)
        {
            if (!IsPopupOpen) return;
            m_closeMode = closeMode;
            m_dropDown.Close();
        }

        /// <summary>The control shown in the drop-down; its size is the popup's size.</summary>
        protected abstract Control CreatePopupControl();

        /// <summary>With Normal the popup's choice becomes EditValue.</summary>
        protected abstract void OnPopupClosed(PopupCloseMode closeMode);

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            if (buttonInfo.Button.Index == 0) ShowPopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)))
            {
                ShowPopup();
                e.Handled = true;
            }
        }
    }
}
