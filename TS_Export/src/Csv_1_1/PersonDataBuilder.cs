// PersonDataBuilder of CSV export 1.1, taken over from the one of 1.9; CSV export 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8 use it too.
using System;
using Infralution.Localization;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Core.Export;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_1
{
    /// <summary>
    /// Maps each ts_DataPersonal record to the thirteen values of persons.csv.
    /// </summary>
    public class PersonDataBuilder : CsvDataBuilder<ts_DataPersonal>
    {
        /// <summary>
        /// File name under which these person records are exported.
        /// </summary>
        public const string FileName = "persons.csv";
        /// <summary>
        /// Header of the key column, which holds PersNr.
        /// </summary>
        public const string IdentityColumnName = "PersonId";

        /// <summary>
        /// Calls the ExportHelper methods in their static form rather than as extensions. Text
        /// fields go through ConvertLineBreaks, and IsInactive goes through ConvertBoolToString.
        /// </summary>
        protected override Tuple<string, Func<ts_DataPersonal, object>>[] InitializeFunctions()
        {
            // Gender is "F" only when GeschlechtMW equals "W"; any other value, including null or
            // empty, gives "M". LinkToPicture is always an empty string. EnglishBiography comes
            // last, after the two LastModified columns, so new columns must be placed with that
            // order in mind.
            return new Tuple<string, Func<ts_DataPersonal, object>>[] { 
        new Tuple<string, Func<ts_DataPersonal, object>>(IdentityColumnName, data => data.PersNr), 
        new Tuple<string, Func<ts_DataPersonal, object>>("AcademicTitle", data => Csv.ExportHelper.ConvertLineBreaks(data.Titel)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("LastName", data => Csv.ExportHelper.ConvertLineBreaks(data.Nachname)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("FirstName", data => Csv.ExportHelper.ConvertLineBreaks(data.Vorname)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("FirstNameInitials", data => Csv.ExportHelper.ConvertLineBreaks(data.VornKurz)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("ContactCategoryId", data => data.ContactCategoryId), 
        new Tuple<string, Func<ts_DataPersonal, object>>("IsInactive", data => Csv.ExportHelper.ConvertBoolToString(data.IsInactive)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("Gender", data => data.GeschlechtMW == "W" ? "F" : "M" ), 
        new Tuple<string, Func<ts_DataPersonal, object>>("LinkToPicture", data => string.Empty ), 
        new Tuple<string, Func<ts_DataPersonal, object>>("Biography", data => Csv.ExportHelper.ConvertLineBreaks(data.Biography)),
        new Tuple<string, Func<ts_DataPersonal, object>>("LastModifiedOn", data => Csv.ExportHelper.GetInvariantLongDate(data.LastModified)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("LastModifiedBy", data => Csv.ExportHelper.GetUserName(data.UserModified)), 
        new Tuple<string, Func<ts_DataPersonal, object>>("EnglishBiography", data => Csv.ExportHelper.ConvertLineBreaks(data.BiographyEnglish)) 
      };
        }

    }
}
