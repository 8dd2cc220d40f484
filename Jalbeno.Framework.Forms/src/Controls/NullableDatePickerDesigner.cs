/*
 * Gives the Windows Forms designer a NullableDatePicker's snap lines, which are the defaults plus
 * one baseline tied to the date text box. Initialize caches the typed control, and SnapLines reads
 * it.
 */
using System.Collections;

namespace Jalbeno.Framework.Forms.Controls
{
    public class NullableDatePickerDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        NullableDatePicker m_control = null;

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            this.m_control = this.Control as NullableDatePicker;
        }

        public override IList SnapLines
        {
            get
            {
                IList list = base.SnapLines;

                // The baseline sits 5 pixels above txtDate's bottom edge; for example, a Bottom of
                // 20 gives a baseline at 15.
                list.Add(new System.Windows.Forms.Design.Behavior.SnapLine(System.Windows.Forms.Design.Behavior.SnapLineType.Baseline,
                    m_control.txtDate.Bottom - 5));

                return list;
            }
        }
    }
}
