/*
 * Describes the columns of the genre export as header/reader pairs that InitializeFunctions
 * returns to the CsvDataBuilder base. The 1.1 GenreDataBuilder derives from this class without
 * changes, so both versions write these same six columns.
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
  /// Writes genre rows; the order of the tuples here sets the column order in the file.
  /// </summary>
  public class GenreDataBuilder : CsvDataBuilder<ts_DataTyp>
  {
    /// <summary>
    /// Only the name goes through ConvertLineBreaks. The ids and the IsSpezialEvent flag are
    /// returned as they are stored, and the change date and user are formatted by ExportHelper.
    /// </summary>
    protected override Tuple<string, Func<ts_DataTyp, object>>[] InitializeFunctions()
    {
      // A new array is built on each call, and each lambda reads one field of the record passed to
      // it.
      return new[]
               {
                 new Tuple<string, Func<ts_DataTyp, object>>
                 (
                   "GenreId", data => data.TypID
                 ),
                 new Tuple<string, Func<ts_DataTyp, object>>
                 (
                   "Name", data => ExportHelper.ConvertLineBreaks(data.Name)
                 ),
                 new Tuple<string, Func<ts_DataTyp, object>>
                 (
                   "BrancheId", data => data.SparteID
                 ),
                 new Tuple<string, Func<ts_DataTyp, object>>
                 (
                   "IsSpecial", data => data.IsSpezialEvent
                 ),
                 new Tuple<string, Func<ts_DataTyp, object>>
                 (
                   "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)
                 ),
                 new Tuple<string, Func<ts_DataTyp, object>>
                 (
                   "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)
                 )
               };
    }
  }
}
