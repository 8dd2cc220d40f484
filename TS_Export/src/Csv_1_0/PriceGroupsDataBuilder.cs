/*
 * Lists the price group export's columns as header/reader pairs that InitializeFunctions returns
 * to the CsvDataBuilder base. The 1.1 PriceGroupsDataBuilder inherits it unchanged, so both
 * versions write these five columns.
 */
using System;
using Common.Logging;
using Kent.Boogaart.KBCsv;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core.Export;
using Jalbeno.Export.Csv;
using Jalbeno.Export.FlexExport;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_0
{
  /// <summary>
  /// Writes price group rows; the tuple order sets the column order, and both names have their line
  /// breaks escaped.
  /// </summary>
  public class PriceGroupsDataBuilder : CsvDataBuilder<ts_DataPreise>
  {
    /// <summary>
    /// PriceGroupId is the stored PreisNr as it is. LastModifiedOn goes through the invariant long
    /// date format and LastModifiedBy through GetUserName, so neither column holds the stored value
    /// as it is.
    /// </summary>
    protected override Tuple<string, Func<ts_DataPreise, object>>[] InitializeFunctions()
    {
      // In each entry the first item is the header text, and the second reads that column's value
      // from one record.
      return new[]
               {
                 new Tuple<string, Func<ts_DataPreise, object>>
                 (
                   "PriceGroupId", data => data.PreisNr
                 ),
                 new Tuple<string, Func<ts_DataPreise, object>>
                 (
                   "ShortName", data => ExportHelper.ConvertLineBreaks(data.ShortName)
                 ),
                 new Tuple<string, Func<ts_DataPreise, object>>
                 (
                   "Name", data => ExportHelper.ConvertLineBreaks(data.Name)
                 ),
                 new Tuple<string, Func<ts_DataPreise, object>>
                 (
                   "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)
                 ),
                new Tuple<string, Func<ts_DataPreise, object>>
                 (
                   "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)
                 )
               };
    }
  }
}
