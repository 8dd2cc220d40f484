/*
 * A dialog showing any object in a property grid, titled with its type name; the caller sets
 * ConverterFieldSetting, shows the form and reads the object back, already changed.
 */
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>Edits the settings of a field converter (an object of the field's settings type) in a property grid.</summary>
    public class frmConverterFieldSettingView : Form
    {
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public frmConverterFieldSettingView()
        {
            Width = 400;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(m_grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The settings edited (changed in place).</summary>
        public object ConverterFieldSetting
        {
            // The grid writes into the object itself, so after Cancel it may already hold changes;
            // Cancel only sets the dialog result.
            get { return m_grid.SelectedObject; }
            set
            {
                m_grid.SelectedObject = value;
                // The title is the runtime type name, or empty for null.
                Text = value == null ? string.Empty : value.GetType().Name;
            }
        }
    }
}
