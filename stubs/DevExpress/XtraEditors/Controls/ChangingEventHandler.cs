// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventHandler (DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
