// Stand-in for DevExpress.XtraEditors.Controls.SpinEventHandler (DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);
}
