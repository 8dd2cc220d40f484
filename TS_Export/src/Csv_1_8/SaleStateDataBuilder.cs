/*
 * Defines the CSV columns for sale state records. The override pairs each column name with a
 * function that reads one value from a ts_DataVKStatus record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8 {
  /// <summary>
  /// Collects the sale state data for the export.
  /// </summary>
  public class SaleStateDataBuilder : CsvDataBuilder<ts_DataVKStatus> {

    /// <summary>
    /// Text fields pass through ExportHelper.ConvertLineBreaks, the modification time through
    /// GetInvariantLongDate and the modifying user through GetUserName. VkStatusNr is returned
    /// unchanged as SaleStateId.
    /// </summary>
    protected override Tuple<string, Func<ts_DataVKStatus, object>>[] InitializeFunctions() {
      return new Tuple<string, Func<ts_DataVKStatus, object>>[] {
          Tuple.Create("SaleStateId", new Func<ts_DataVKStatus, object>(saleState => saleState.VkStatusNr)),
          Tuple.Create("ShortName", new Func<ts_DataVKStatus, object>(saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusKurz))),
          Tuple.Create("Name", new Func<ts_DataVKStatus, object>(saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusBez))),
          Tuple.Create("InvariantName", new Func<ts_DataVKStatus, object>(saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusBez_en))),
          Tuple.Create("LastModifiedOn", new Func<ts_DataVKStatus, object>(data => ExportHelper.GetInvariantLongDate(data.LastModified))),
          Tuple.Create("LastModifiedBy", new Func<ts_DataVKStatus, object>(data => ExportHelper.GetUserName(data.UserModified)))
      };
    }

  }
}
