// Stand-in for DevExpress.XtraBars.BarButtonStyle (DevExpress): button kind of a bar item.

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown }
}
