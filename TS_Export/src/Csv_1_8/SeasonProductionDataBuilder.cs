/*
 * Defines the CSV columns for season-production records, each row holding a season id, a
 * production id and the modification data.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8 {
  /// <summary>
  /// Collects the season-production data for the export.
  /// </summary>
  public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit> {

    /// <summary>
    /// Only the two ids and the two modification columns are exported. The ids are returned
    /// unconverted, the date goes through GetInvariantLongDate and the user through GetUserName.
    /// </summary>
    protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions() {
      return new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] {
          new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("SeasonId", data => data.SeasonId),
          new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("ProductionId", data => data.ProductionId),
          new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
          new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified)),
      };
    }
  }
}
