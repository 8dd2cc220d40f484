namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using System.Globalization;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Extensions;

    /// <summary>
    /// The data builder for csv files of type <see cref="ts_DataRolleLeitung"/>.
    /// </summary>
    public class RoleCategoryDataBuilder : Core.Export.CsvDataBuilder<ts_DataRolleLeitung>, Export.Csv.ICsvMetaDataProvider
    {
        /// <summary>
        /// The name of the csv file.
        /// </summary>
        public const string FileName = "rolecategories.csv";

        /// <summary>
        /// The name of the primary key column.
        /// </summary>
        public const string IdentityColumnName = "RoleCategoryId";

        /// <summary>
        /// Creates the functions for extracting the column values for each csv row.
        /// </summary>
        /// <returns>
        /// The functions for extracting the column values.
        /// </returns>
        protected override Tuple<string, Func<ts_DataRolleLeitung, object>>[] InitializeFunctions()
        {
            // The identity value comes from RollenLtgID. Roles link to it through their
            // RoleCategoryId column, so its meaning must not change. Names pass through
            // ConvertLineBreaks so that a line break inside a name is converted before it reaches
            // the csv row.
            return new[]
            {
                new Tuple<string, Func<ts_DataRolleLeitung, object>>(IdentityColumnName, data => data.RollenLtgID),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("Name", data => data.Rolle.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("TypeId", data => data.Leitungsgruppe.GetVal()),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("LastModifiedOn", production => production.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("LastModifiedBy", production => production.UserModified.GetUserName()),
            };
        }

        /// <summary>
        /// Returns meta information about the csv output.
        /// </summary>
        /// <param name="cultures">
        /// The localization of the csv output.
        /// </param>
        /// <returns>
        /// Meta information about the csv output.
        /// </returns>
        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat names the column shown for a row when another file refers to it, so it
            // must name an existing column. The file's localized names come from the type
            // ts_DataRolleLeitung_C, not from a property.
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataRolleLeitung_C), cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        // The identity column has no localized names and no relations. Other files
                        // refer to it by the name in IdentityColumnName.
                        Name = IdentityColumnName,
                        DataType = Framework.Csv.MetaData.CsvDataType.Int
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Name",
                        DataType = Framework.Csv.MetaData.CsvDataType.String,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataRolleLeitung>(a => a.Rolle, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "TypeId",
                        DataType = Framework.Csv.MetaData.CsvDataType.CreateEnumDataType<ts_DataRolleLeitung.RollenBereich>(cultures),
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataRolleLeitung>(a => a.Leitungsgruppe, cultures)
                    },
                    Export.Csv.ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    Export.Csv.ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };

            return result;
        }
    }
}
