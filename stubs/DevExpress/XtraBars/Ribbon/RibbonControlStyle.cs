// Stand-in for DevExpress.XtraBars.Ribbon.RibbonControlStyle (DevExpress): look of the ribbon.

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013 }
}
