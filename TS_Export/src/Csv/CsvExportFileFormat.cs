namespace Jalbeno.Export.Csv {
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Jalbeno.Export.FlexExport;
    using Jalbeno.Export.Properties;

    /// <summary>
    /// Provides a single file export for csv data.
    /// </summary>
    public class CsvExportFileFormat : ICsvExportFileFormat, ITS_ExportTyp {
        /// <summary>
        /// Not implemented!
        /// </summary>
        public List<string> WriteExportFile(DataSet ds, string exportpath) { return null; }
        /// <summary>
        /// Gets the file extension this export file format supports.
        /// </summary>
        /// <value>csv</value>
        public string FileExtention { get { return "csv"; } }
        /// <summary>
        /// Gets the filter statement to filter which files to show in a file dialog.
        /// </summary>
        public string FileFilter { get { return Resources.CsvExportFileFormat_FileFilter; } }
        /// <summary>
        /// Not implemented!
        /// </summary>
        public ProgressBar setProzessBar { set { } }
        /// <summary>
        /// Gets 1.
        /// </summary>
        public int ID { get { return 1; } }
        /// <summary>
        /// Gets the description of this file format.
        /// </summary>
        public string Description { get { return Resources.CsvExportFileFormat_Description; } }
        /// <summary>
        /// Gets whether or not the file format includes a byte order mark.
        /// </summary>
        public bool UseByteOrderMark { get { return false; } }
    }
}
