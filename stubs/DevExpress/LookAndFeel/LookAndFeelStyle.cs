// Stand-in for DevExpress.LookAndFeel.LookAndFeelStyle (DevExpress), which is not served.
namespace DevExpress.LookAndFeel
{
    /// <summary>How the controls draw themselves.</summary>
    public enum LookAndFeelStyle
    {
        Flat,
        Style3D,
        Skin
    }
}
