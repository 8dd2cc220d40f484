// Stand-in for DevExpress.XtraEditors.Controls.ButtonPressedEventHandler (DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
