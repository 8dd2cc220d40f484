/*
 * Defines the CSV columns for subscription records by mapping each column name to a selector over
 * a ts_DataAbo record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8 {
  /// <summary>
  /// Collects the subscription data for the export.
  /// </summary>
  public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo> {

    /// <summary>
    /// Name fills ShortName and LongName fills Name, both through ConvertLineBreaks. ZuAbo is
    /// returned unchanged, the date goes through GetInvariantLongDate and the user through
    /// GetUserName.
    /// </summary>
    protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions() {
      return new Tuple<string, Func<ts_DataAbo, object>>[] {
          new Tuple<string, Func<ts_DataAbo, object>>("SubscriptionId", data => data.ZuAbo),
          new Tuple<string, Func<ts_DataAbo, object>>("ShortName", data => ExportHelper.ConvertLineBreaks(data.Name)),
          new Tuple<string, Func<ts_DataAbo, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.LongName)),
          new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
          new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
      };
    }

  }
}
