using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso
{
    /// <summary>
    /// Input for exporting one department's roster over a period into a calendar file.
    /// </summary>
    public class ExportDutyRosterToCalendarFileSettings
    {
        /// <summary>
        /// Gets or sets the department.
        /// </summary>
        /// <value>The department.</value>
        public ts_DataDienstplanArten Department
        {
            get; set;
        }   
  
        /// <summary>
        /// Gets or sets the period.
        /// </summary>
        /// <value>The period.</value>
        public Zeitraum Period
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the busy state.
        /// </summary>
        /// <value>The busy state.</value>
        public BusyState BusyState
        {
            get; set;
        }
    }
}
