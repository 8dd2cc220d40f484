// Stand-in for DevExpress.XtraBars.MenuDrawMode (DevExpress): how menu items are drawn.

namespace DevExpress.XtraBars
{
    public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText }
}
