// Stand-in for DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler (DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);
}
