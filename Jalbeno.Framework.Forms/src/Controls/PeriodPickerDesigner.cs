/*
 * Gives the Windows Forms designer a PeriodPicker's snap lines, which are the defaults plus one
 * baseline taken from the control that Initialize cached.
 */
using System.Collections;

namespace Jalbeno.Framework.Forms.Controls
{
    internal class PeriodPickerDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        PeriodPicker m_control = null;

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            this.m_control = this.Control as PeriodPicker;
        }

        public override IList SnapLines
        {
            get
            {
                IList list = base.SnapLines;

                // No offset is subtracted here, so the baseline is lblFrom's bottom edge itself; a
                // Bottom of 20 gives a baseline at 20.
                list.Add(new System.Windows.Forms.Design.Behavior.SnapLine(System.Windows.Forms.Design.Behavior.SnapLineType.Baseline,
                    m_control.lblFrom.Bottom));

                return list;
            }
        }
    }
}
