/*
 * Hosts a DevExpress PopupContainerEdit in a tool strip. When PopupControl is set, it wraps that
 * control in a new popup container of the same size and makes that container the editor's
 * drop-down.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>An editor in a tool strip whose drop-down shows a control (PopupControl).</summary>
    public class PopUpEditToolStripItem : ToolStripControlHost
    {
        private Control m_popupControl;

        public PopUpEditToolStripItem()
            : base(new PopupContainerEdit { Width = 150 })
        {
        }

        public PopupContainerEdit LookUpEditControl
        {
            get { return (PopupContainerEdit)Control; }
        }

        /// <summary>The control the drop-down shows.</summary>
        public Control PopupControl
        {
            get { return m_popupControl; }
            set
            {
                m_popupControl = value;
                // Every assignment builds a new container; with null it is empty and has zero
                // size.
                var panel = new PopupContainerControl { Size = value == null ? System.Drawing.Size.Empty : value.Size };
                if (value != null)
                {
                    // Docked to fill so that it follows the container's size.
                    value.Dock = DockStyle.Fill;
                    panel.Controls.Add(value);
                }
                LookUpEditControl.Properties.PopupControl = panel;
            }
        }
    }
}
