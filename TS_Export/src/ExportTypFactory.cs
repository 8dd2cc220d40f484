/*
 * Maps a numeric export type to a new exporter instance: 1 gives the RTF class, 2 CSV, 3 MDB, 4
 * XML and 5 HTML. Each call creates a fresh object.
 */
using Jalbeno.Export.FlexExport;

namespace Jalbeno.Export
{
    public static class ExportTypFactory
    {
        public static ITS_ExportTyp CreateTyp(int i)
        {
            ITS_ExportTyp ret = null;
            switch (i)
            {
                case 1:
                    {
                        ret = new DataClassRTFExport();
                        break;
                    }

                case 2:
                    {
                        ret = new DataClassCSVExport();
                        break;
                    }

                case 3:
                    {
                        ret = new DataClassMDBExport();
                        break;
                    }

                case 4:
                    {
                        ret = new DataClassXMLExport();
                        break;
                    }

                case 5:
                    {
                        ret = new DataClassHTMLExport();
                        break;
                    }
            }

            // Any other number falls through the switch and yields null, so callers receive null
            // for an unknown type.
            return ret;
        }
    }
}
