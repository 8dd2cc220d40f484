// Stand-in for C1.C1Preview.Export.ExportProviders (ComponentOne C1Preview, not served): the formats a document exports to.
namespace C1.C1Preview.Export
{
    public static class ExportProviders
    {
        public static readonly ExportProvider PdfExportProvider = new ExportProvider();
    }
}
