using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Orchester.Forms {
    /// <summary>
    /// Provides information to create the daily performance list report.
    /// </summary>
    public class PerformanceListReportSettings {
        /// <summary>
        /// Gets or sets the department (Dienstplanart).
        /// </summary>
        public ts_DataDienstplanArten Department { get; set; }

        /// <summary>
        /// Gets or sets the work areas to restrict the persons to.
        /// </summary>
        public IList<ts_DataArbeitsbereich> WorkAreas { get; set; }
        /// <summary>
        /// Gets or sets whether the sheet orientation is landscape.
        /// </summary>
        public bool IsInLandscape { get; set; }

        /// <summary>
        /// Gets or sets the selected activity types.
        /// </summary>
        public IList<ts_DataAuffTyp> ActivityTypes { get; set; }
    }
}
