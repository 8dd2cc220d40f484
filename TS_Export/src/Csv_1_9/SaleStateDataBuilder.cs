namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using Jalbeno.Export.Csv;
    using System.Globalization;
    using DataClasses;

    /// <summary>
    /// The data builder for csv files of type <see cref="ts_DataVKStatus"/>.
    /// </summary>
    public class SaleStateDataBuilder : Core.Export.CsvDataBuilder<ts_DataVKStatus>, Export.Csv.ICsvMetaDataProvider
    {
        /// <summary>
        /// The name of the csv file.
        /// </summary>
        public const string FileName = "salestates.csv";

        /// <summary>
        /// The name of the primary key column.
        /// </summary>
        public const string IdentityColumnName = "SaleStateId";

        /// <summary>
        /// Creates the functions for extracting the column values for each csv row.
        /// </summary>
        /// <returns>
        /// The functions for extracting the column values.
        /// </returns>
        protected override Tuple<string, Func<ts_DataVKStatus, object>>[] InitializeFunctions()
        {
            // Tuple.Create needs its type arguments spelled out here because a lambda has no type
            // of its own. ShortName, Name and InvariantName read VKStatusKurz, VKStatusBez and
            // VKStatusBez_en, and each passes through ConvertLineBreaks.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataVKStatus, object>>(IdentityColumnName, saleState => saleState.VkStatusNr),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("ShortName", saleState => saleState.VKStatusKurz.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("Name", saleState => saleState.VKStatusBez.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("InvariantName", saleState => saleState.VKStatusBez_en.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("LastModifiedBy", data => data.UserModified.GetUserName()),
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
            // The localized column names are taken from the properties ShortName, Name and
            // EnglishName, not from the ones the extraction functions read. Renaming either set
            // means checking that the labels and the values still belong together.
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataVKStatus_C), cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        // This is the key column other files would use to refer to a sale state.
                        // The file's localized names come from the type ts_DataVKStatus_C.
                        Name = IdentityColumnName,
                        DataType = Framework.Csv.MetaData.CsvDataType.Int
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "ShortName",
                        DataType = Framework.Csv.MetaData.CsvDataType.String,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataVKStatus>(a => a.ShortName, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Name",
                        DataType = Framework.Csv.MetaData.CsvDataType.String,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataVKStatus>(a => a.Name, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn 
                    {
                        Name = "InvariantName",
                        DataType = Framework.Csv.MetaData.CsvDataType.String,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataVKStatus>(a => a.EnglishName, cultures)
                    },
                    Export.Csv.ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    Export.Csv.ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };

            // The LastModified columns come last both here and in the functions, so the two lists
            // line up in order.
            return result;
        }
    }
}
