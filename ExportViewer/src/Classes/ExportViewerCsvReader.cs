/*
 * A CSV reader opened on a file path that keeps the bare file name, extension included, which
 * serves as the table name.
 */
using Kent.Boogaart.KBCsv;
using System.IO;

namespace ClassLibrary.Classes {
    internal class ExportViewerCsvReader : CsvReader {
        public ExportViewerCsvReader(string path) : base(path) {
            CsvFileName = Path.GetFileName(path);
        }

        public string CsvFileName { get; private set; }
    }
}
