// Stand-in for DevExpress.XtraBars.ItemClickEventHandler (DevExpress): handler of bar item clicks.

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
