// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler (DevExpress): handler that sets an editor's display text.

namespace DevExpress.XtraEditors.Controls
{
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}
