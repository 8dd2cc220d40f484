namespace Jalbeno.Export.Csv_1_9 {
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Creates the records of this CSV file, which represents 
    /// the subscriptions of the current organisation.
    /// </summary>
    public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo>, ICsvMetaDataProvider {
        /// <summary>
        /// The file name to use to store the container and its meta data.
        /// </summary>
        public const string FileName = "subscriptions.csv";
        /// <summary>
        /// The name of the column used as the identifier of this file.
        /// </summary>
        public const string IdentityColumnName = "SubscriptionId";

        /// <summary>
        /// Initializes functions resolving column values according to the current record.
        /// </summary>
        /// <returns>An array providing column name and value function tuples.</returns>
        protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions() {
            // ShortName is read from Name and the "Name" column from LongName. The metadata in
            // GetMetaData uses the same pairing, so the two lists must be changed together. Both
            // text values pass through ConvertLineBreaks before being written into a CSV field.
            return new[] {
                new Tuple<string, Func<ts_DataAbo, object>>(IdentityColumnName, data => data.ZuAbo),
                new Tuple<string, Func<ts_DataAbo, object>>("ShortName", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataAbo, object>>("Name", data => data.LongName.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        /// <summary>
        /// Gets the meta data for this export file.
        /// </summary>
        /// <param name="cultures">Localize the meta data to these cultures.</param>
        /// <returns>A file instance containing all necessary meta information.</returns>
        public CsvFile GetMetaData(params System.Globalization.CultureInfo[] cultures) {
            // DisplayFormat refers to the "Name" column, which holds the long name. The file's
            // localized names come from the collection type ts_DataAbo_C.
            var result = new CsvFile {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataAbo_C), cultures),
                Columns = new[] {
                    new CsvColumn {
                        // The identity column is declared as Int and gets its values from ZuAbo.
                        // It is the only column without localized names.
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int
                    }, 
                    new CsvColumn {
                        Name = "ShortName",
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAbo>(a => a.Name, cultures),
                    }, 
                    new CsvColumn {
                        Name = "Name",
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAbo>(a => a.LongName, cultures),
                    }, 
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };
            return result;
        }
    }
}
