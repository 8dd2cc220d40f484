// Stand-in for C1.C1Preview.Export.ExportProvider (ComponentOne C1Preview, not served): a file format of the export.
namespace C1.C1Preview.Export
{
    public class ExportProvider
    {
        internal ExportProvider()
        {
        }
    }
}
