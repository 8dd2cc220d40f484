// Stand-in for DevExpress.XtraBars.BarItemPaintStyle (DevExpress): whether an item shows caption, image or both.
namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }
}
