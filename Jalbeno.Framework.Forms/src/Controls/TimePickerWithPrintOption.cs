/*
 * Wraps one time editor and a print checkbox as a single control. EditValue reads or writes both
 * as a TimeWithPrintOption, and key presses in either child are raised as this control's KeyDown.
 */
using System.Windows.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    public partial class TimePickerWithPrintOption : UserControl
    {
        public TimePickerWithPrintOption()
        {
            InitializeComponent();
            dtpTime.KeyDown += FireKeyDownEvent;
            chkPrint.KeyDown += FireKeyDownEvent;
        }

        private void FireKeyDownEvent(object sender, KeyEventArgs keyEventArgs)
        {
            OnKeyDown(keyEventArgs);
        }

        public TimeWithPrintOption EditValue
        {
            get
            {
                // Validating commits text still being typed, so Time holds it.
                dtpTime.DoValidate();
                return new TimeWithPrintOption(dtpTime.Time, chkPrint.Checked);
            }
            set
            {
                dtpTime.Time = value.Time;
                chkPrint.Checked = value.Print;
                dtpTime.SelectionStart = 0;
                dtpTime.SelectionLength = 2;
                dtpTime.Focus();
            }
        }
    }
}
