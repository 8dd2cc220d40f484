/*
 * Supplies the CsvDataBuilder base with the season columns of ts_DataSpielzeit records, each a
 * column name paired with a selector that reads one value from a record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    public class SeasonDataBuilder : CsvDataBuilder<ts_DataSpielzeit>
    {
        protected override Tuple<string, Func<ts_DataSpielzeit, Object>>[] InitializeFunctions()
        {
            // Start and Ende use the same GetInvariantLongDate call as LastModified, so all three
            // date columns in a row share one format. The lambda parameter named production in the
            // common columns still receives a season record.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataSpielzeit, object>>("SeasonId", season => season.SpzNr),
                Tuple.Create<string, Func<ts_DataSpielzeit, object>>("Name", season => ExportHelper.ConvertLineBreaks(season.Name)),
                Tuple.Create<string, Func<ts_DataSpielzeit, object>>("Start", season => ExportHelper.GetInvariantLongDate(season.Start)),
                Tuple.Create<string, Func<ts_DataSpielzeit, object>>("End", season => ExportHelper.GetInvariantLongDate(season.Ende)),

                // Common columns
                Tuple.Create<string, Func<ts_DataSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                Tuple.Create<string, Func<ts_DataSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
            };
        }
    }
}
