/*
 * Defines the CSV columns for season records by mapping each column name to a selector over a
 * ts_DataSpielzeit record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8 {
  /// <summary>
  /// Collects the season data for the export.
  /// </summary>
  public class SeasonDataBuilder : CsvDataBuilder<ts_DataSpielzeit> {

    /// <summary>
    /// Start, End and LastModifiedOn all go through GetInvariantLongDate, so the three date columns
    /// share one format. Name is the only text column and the only one passed through
    /// ConvertLineBreaks, and SpzNr is returned unchanged.
    /// </summary>
    protected override Tuple<string, Func<ts_DataSpielzeit, object>>[] InitializeFunctions() {
      return new Tuple<string, Func<ts_DataSpielzeit, object>>[] {
          new Tuple<string, Func<ts_DataSpielzeit, object>>("SeasonId", season => season.SpzNr),
          new Tuple<string, Func<ts_DataSpielzeit, object>>("Name", season => ExportHelper.ConvertLineBreaks(season.Name)),
          new Tuple<string, Func<ts_DataSpielzeit, object>>("Start", season => ExportHelper.GetInvariantLongDate(season.Start)),
          new Tuple<string, Func<ts_DataSpielzeit, object>>("End", season => ExportHelper.GetInvariantLongDate(season.Ende)),
          new Tuple<string, Func<ts_DataSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
          new Tuple<string, Func<ts_DataSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified)),
      };
    }
  }
}
