// Stand-in for DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs (DevExpress): text typed into a
// lookup that matches no row.
namespace DevExpress.XtraEditors.Controls
{
    public class ProcessNewValueEventArgs : System.EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue)
        {
            DisplayValue = displayValue;
        }

        public object DisplayValue { get; set; }

        public bool Handled { get; set; }
    }
}
