/*
 * Exports ts_DataStueckeSpielzeit records, each carrying a SeasonId and a ProductionId, as CSV
 * columns by handing the CsvDataBuilder base column names paired with per-record selectors.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit>
    {
        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, Object>>[] InitializeFunctions()
        {
            // Both ids are exported unchanged; only the shared change columns go through
            // ExportHelper.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataStueckeSpielzeit, object>>("SeasonId", data => data.SeasonId),
                Tuple.Create<string, Func<ts_DataStueckeSpielzeit, object>>("ProductionId", data => data.ProductionId),

                // Common columns
                Tuple.Create<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                Tuple.Create<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
            };
        }
    }
}
