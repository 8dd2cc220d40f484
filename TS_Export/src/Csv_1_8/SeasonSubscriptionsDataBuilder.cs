/*
 * Defines the CSV columns for season subscription records by mapping each column name to a
 * selector over a ts_DataAboSpz record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8 {
  /// <summary>
  /// Collects the season subscription data for the export.
  /// </summary>
  public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz> {

    /// <summary>
    /// AboNr fills SeasonSubscriptionId, ZuAbo fills SubscriptionId (the column
    /// SubscriptionsDataBuilder fills from ts_DataAbo.ZuAbo) and SpzNr fills SeasonId. Bez becomes
    /// ShortName and LongName becomes Name, both through ConvertLineBreaks.
    /// </summary>
    protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions() {
      return new Tuple<string, Func<ts_DataAboSpz, object>>[] {
          new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonSubscriptionId", data => data.AboNr),
          new Tuple<string, Func<ts_DataAboSpz, object>>("SubscriptionId", data => data.ZuAbo),
          new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonId", data => data.SpzNr),
          new Tuple<string, Func<ts_DataAboSpz, object>>("ShortName", data => ExportHelper.ConvertLineBreaks(data.Bez)),
          new Tuple<string, Func<ts_DataAboSpz, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.LongName)),
          new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
          new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
      };
    }

  }
}
