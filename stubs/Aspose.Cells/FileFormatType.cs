// Stand-in for Aspose.Cells (not to be had).
namespace Aspose.Cells
{
    public enum FileFormatType
    {
        Unknown,
        Csv,
        Xlsx,
        Xlsm,
        Xltx,
        Xltm,
        Excel97To2003,
        Pdf,
        Xps,
        Ods,
        Html,
        TabDelimited
    }
}
