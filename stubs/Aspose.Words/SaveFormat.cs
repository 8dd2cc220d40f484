// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    /// <summary>
    /// The values here run 0, 1, 2 in order, not the numbers Aspose.Words gives them.
    /// </summary>
    public enum SaveFormat
    {
        Unknown,
        Doc,
        Dot,
        Docx,
        Docm,
        Dotx,
        Dotm,
        FlatOpc,
        Rtf,
        WordML,
        Pdf,
        Xps,
        XamlFixed,
        Swf,
        Svg,
        Html,
        Mhtml,
        Epub,
        Odt,
        Ott,
        Text,
        Tiff,
        Png,
        Bmp,
        Emf,
        Jpeg,
        Gif
    }
}
