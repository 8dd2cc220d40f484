/*
 * Common base for the flex exporters. Subclasses write a DataSet to files and supply ID and
 * Description. They supply the extension and dialog filter by setting the protected fields in
 * their constructors, which the read-only properties expose. An optional WinForms progress bar can
 * be injected and is driven through ProzessBarValue.
 */
using System.Data;
using System.Windows.Forms;
using Jalbeno.Export.Properties;
using System.Collections.Generic;

namespace Jalbeno.Export.FlexExport
{
    public abstract class DataClassBaseExport : ITS_ExportTyp
    {
        private ProgressBar pb;

        /// <summary>
        /// Export 
        /// </summary>
        /// <param name="ds">Die zu exportierenden Daten.</param>
        /// <param name="exportpath">Export-Pfad.</param>
        /// <returns>Exportierte Dateien</returns>
        public abstract List<string> WriteExportFile(DataSet ds, string exportpath);

        public abstract int ID { get; }
        public abstract string Description { get; }
        protected string FileExtentions = string.Empty;
        protected string DialogFilter = string.Empty;

        public string FileExtention
        {
            get { return FileExtentions; }
        }

        public string FileFilter
        {
            get { return DialogFilter; }
        }

        /// <summary>
        /// Prozessbalken wird von aussen gesetzt.
        /// </summary>
        public ProgressBar setProzessBar
        {
            set { pb = value; }
        }

        /// <summary>
        /// With no bar set, reads return 0 and writes are ignored. A value above the bar's Maximum
        /// is also dropped, so increments stop at Maximum instead of throwing.
        /// </summary>
        protected int ProzessBarValue
        {
            get
            {
                if (pb != null)
                    return pb.Value;
                return 0;
            }
            set
            {
                if (pb != null && pb.Maximum >= value)
                    pb.Value = value;
            }
        }
    }
}
