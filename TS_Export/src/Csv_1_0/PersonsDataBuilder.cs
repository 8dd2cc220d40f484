/*
 * Defines the CSV columns for person records. Each tuple pairs a column name with a function that
 * reads that value from one record. Free-text name and biography fields have their line breaks
 * escaped. IDs and the contact category are passed through unchanged, and the inactive flag
 * becomes "1" or "0". The modification date and user are blank when missing.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
  public class PersonsDataBuilder : CsvDataBuilder<ts_DataPersonal>
  {
    /// <summary>
    /// Gender maps only the exact value "W" to "F". Every other value, including null, lowercase
    /// "w" or an empty string, becomes "M". LinkToPicture is always written as an empty column.
    /// </summary>
    protected override Tuple<string, Func<ts_DataPersonal, object>>[] InitializeFunctions()
    {
      return new[]
               {
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "PersonId", data => data.PersNr
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "AcademicTitle", data => ExportHelper.ConvertLineBreaks(data.Titel)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "Surname", data => ExportHelper.ConvertLineBreaks(data.Nachname)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "Forename", data => ExportHelper.ConvertLineBreaks(data.Vorname)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "ShortForename", data => ExportHelper.ConvertLineBreaks(data.VornKurz)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "ContactCategoryId", data => data.ContactCategoryId
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "IsInactive", data => ExportHelper.ConvertBoolToString(data.IsInactive)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "Gender", data => data.GeschlechtMW == "W" ? "F" : "M"
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "LinkToPicture", data => string.Empty
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "Biography", data => ExportHelper.ConvertLineBreaks(data.Biography)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)
                 ),
                 new Tuple<string, Func<ts_DataPersonal, object>>
                 (
                   "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)
                 )
               };
    }
  }
}
