// Stand-in for DevExpress.XtraEditors.Controls.SpinEventArgs (DevExpress): one spin step up or down;
// Handled stops the editor's own step.
namespace DevExpress.XtraEditors.Controls
{
    public class SpinEventArgs : System.EventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }
        public bool Handled { get; set; }
    }
}
