// Stand-in for DevExpress.Skins.SkinManager (DevExpress), which is not served.
namespace DevExpress.Skins
{
    /// <summary>
    /// The skins of the controls. The program start imports this namespace but draws without skins
    /// (LookAndFeelStyle.Style3D), so no member is needed.
    /// </summary>
    public static class SkinManager
    {
    }
}
