// Stand-in for DevExpress.XtraGrid.Localization.GridStringId (DevExpress): ids of grid menu texts.

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuFooterSum, MenuFooterMin, MenuFooterMax, MenuFooterCount, MenuFooterAverage, MenuFooterNone }
}
