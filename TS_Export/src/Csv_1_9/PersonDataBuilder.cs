/*
 * Exports person records as persons.csv and describes that file. InitializeFunctions pairs each
 * column name with a function that reads and formats one value from a ts_DataPersonal record.
 * GetMetaData returns the file's name, display pattern, column types and localized headers, plus a
 * link into contactcategories.csv. Free text goes through ConvertLineBreaks, the inactive flag
 * through ConvertBoolToString, and the modification date and user through the other ExportHelper
 * formatters. The constants below hold the names that both methods need to agree on.
 */
using System;
using Infralution.Localization;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Core.Export;
using System.Globalization;


namespace Jalbeno.Export.Csv_1_9
{
    public class PersonDataBuilder : CsvDataBuilder<ts_DataPersonal>, Csv.ICsvMetaDataProvider
    {
        public const string FileName = "persons.csv";
        /// <summary>
        /// Names the first data column and the first metadata column, so the key column carries the
        /// same name in both. The metadata declares it as Int.
        /// </summary>
        public const string IdentityColumnName = "PersonId";


        /// <summary>
        /// The first item of each tuple is the column header, and the second turns one record into
        /// that cell's value. Gender maps only "W" to "F". Any other value, including null or
        /// empty, becomes "M". LinkToPicture is written as an empty string for every record.
        /// </summary>
        protected override Tuple<string, Func<ts_DataPersonal, object>>[] InitializeFunctions()
        {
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

        /// <summary>
        /// Each helper call gets the same cultures array, so every localized header set covers the
        /// requested cultures. The file-level localized names are built from the PersNr property
        /// rather than from a separate file label.
        /// </summary>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat refers to the LastName and FirstName columns by their names in
            // brackets. LinkToPicture gets no localized names. ContactCategoryId declares a
            // relation to the column of the same name in contactcategories.csv. The two
            // last-modified columns are built by shared helpers instead of being listed inline.
            var metaData = new CsvFile()
            {
                Name = FileName,
                DisplayFormat = "[LastName] [FirstName]",
                LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(p => p.PersNr, cultures),
                Columns = new CsvColumn[]
        {
          new CsvColumn() { Name=IdentityColumnName, DataType = CsvDataType.Int },
          new CsvColumn() { Name="AcademicTitle", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.Titel, cultures)},
          new CsvColumn() { Name="LastName", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.Nachname, cultures)},
          new CsvColumn() { Name="FirstName", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.Vorname, cultures)},
          new CsvColumn() { Name="FirstNameInitials", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.VornKurz, cultures)},
          new CsvColumn() { Name="ContactCategoryId", DataType = CsvDataType.Int, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.ContactCategoryId, cultures), Relations = new CsvRelation[] { new CsvRelation() { CsvFile = "contactcategories.csv", Column="ContactCategoryId" } }  },
          new CsvColumn() { Name="IsInactive", DataType = CsvDataType.Boolean, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.IsInactive, cultures)},
          new CsvColumn() { Name="Gender", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.GeschlechtMW, cultures)},
          new CsvColumn() { Name="LinkToPicture", DataType = CsvDataType.String },
          new CsvColumn() { Name="Biography", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.Biography, cultures)},
          new CsvColumn() { Name="EnglishBiography", DataType = CsvDataType.String, LocalizedNames = Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersonal>(a => a.BiographyEnglish, cultures)}, 
          Csv.ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
          Csv.ExportHelper.CreateLastModifiedByCsvColumn(cultures)
        }
            };
            return metaData;
        }
    }
}
