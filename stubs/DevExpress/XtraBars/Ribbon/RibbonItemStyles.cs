// Stand-in for DevExpress.XtraBars.Ribbon.RibbonItemStyles (DevExpress): size of an item in a ribbon group.

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default, Large, SmallWithText, SmallWithoutText }
}
