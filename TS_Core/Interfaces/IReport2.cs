using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A report that can also be exported into a file (from a template).</summary>
    public interface IReport2 : IReport
    {
        /// <summary>Writes the report as outputPath.extension; false when nothing was written.</summary>
        bool Export(ts_FileTools.FileFormat format, ReportPeriod period, IList<ts_DataPersContract> contracts, string outputPath, string extension);
    }
}
