/*
 * Describes activity category records of type ts_DataAuffTyp as a CSV export, both as row values
 * and as column metadata. InitializeFunctions pairs each column name with a getter that reads one
 * record. GetMetaData returns a CsvFile listing the same six columns in the same order, each with
 * a data type and names localized for the requested cultures.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using System.Globalization;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>, ICsvMetaDataProvider
    {
        /// <summary>
        /// Used as the CsvFile name in GetMetaData.
        /// </summary>
        public const string FileName = "activitycategories.csv";
        /// <summary>
        /// Shared by the getter list and the metadata, so the identity column has the same name in
        /// both.
        /// </summary>
        public const string IdentityColumnName = "ActivityCategoryId";

        /// <summary>
        /// The Type column reads CategoryID. Name and PublishName pass through ConvertLineBreaks.
        /// LastModifiedOn is formatted as an invariant long date, and LastModifiedBy is resolved to
        /// a user name.
        /// </summary>
        protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataAuffTyp, object>>[]
                {
                    Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
                        IdentityColumnName, activityCategory => activityCategory.AuffTNr),
                    Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
                        "Type", activityCategory => activityCategory.CategoryID),
                    Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
                        "Name", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.Name)),
                    Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
                        "PublishName", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.PrintName)),
                    Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
                        "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
                        "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
                };
        }

        /// <summary>
        /// Each localized name set covers exactly the cultures passed in, so the same cultures
        /// apply to the file and to every column.
        /// </summary>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // The file's localized names come from the type ts_DataAuffTyp_C, not from
            // ts_DataAuffTyp.
            CsvFile customerFile = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataAuffTyp_C), cultures),
                Columns = new[]
                {
                    new CsvColumn
                    {
                        // Declared Int to match the AuffTNr value exported under this name.
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int
                    },
                    new CsvColumn
                    {
                        Name = "Type",
                        DataType = CsvDataType.CreateEnumDataType<ts_Category>(cultures),
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuffTyp>(a => a.Category,
                            cultures)
                    },
                    new CsvColumn
                    {
                        Name = "Name",
                        DataType = CsvDataType.String,
                        LocalizedNames =
                            ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuffTyp>(a => a.Name, cultures)
                    },
                    new CsvColumn
                    {
                        Name = "PublishName",
                        DataType = CsvDataType.String,
                        LocalizedNames =
                            ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuffTyp>(a => a.PrintName, cultures)
                    },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                }
            };
            // A new CsvFile is built on every call.
            return customerFile;
        }
    }
}
