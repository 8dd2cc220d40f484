namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using System.Globalization;

    using Jalbeno.Core.Export;
	using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Exports all data from the Category table to a csv file. A file with meta data is created as well.
    /// </summary>
    public class GenreDataBuilder : CsvDataBuilder<ts_DataTyp>, ICsvMetaDataProvider
    {
        /// <summary>The file name of the csv file.</summary>
        public const string FileName = "genres.csv";
        /// <summary>
        /// The name of the identity column in the csv file. Using this name within a function table
        /// will cause problems when Jalbeno looks for the class that corresponds to a function table.
        /// </summary>
        public const string IdentityColumnName = "GenreId";

        /// <summary>
        /// Creates a list of tuples that can calculate the data for every csv file column.
        /// </summary>
        /// <returns>A list of tuples that can calculate the data for every csv file column.</returns>
        protected override Tuple<string, Func<ts_DataTyp, object>>[] InitializeFunctions()
        {
            // Column names must match those in GetMetaData. The source properties keep their own
            // names (TypID, SparteID, IsSpezialEvent) while the csv uses GenreId, BranchId and
            // IsSpecial; renaming a csv column means changing both methods.
            return new[]
            {
                new Tuple<string, Func<ts_DataTyp, object>>(
                    IdentityColumnName,
                    data => data.TypID),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "Name",
                    data => data.Name.ConvertLineBreaks()),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "BranchId",
                    data => data.SparteID),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "IsSpecial",
                    data => data.IsSpezialEvent.ConvertBoolToString()),
                
                new Tuple<string, Func<ts_DataTyp, object>>(
                    "LastModifiedOn",
                    data => data.LastModified.GetInvariantLongDate()),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "LastModifiedBy",
                    data => data.UserModified.GetUserName()),
            };
        }

        /// <summary>
        /// Gets the meta data for the csv files.
        /// </summary>
        /// <param name="cultures">An array containing cultures to use for the localized names.</param>
        /// <returns>The meta data for the csv files.</returns>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // Localized names for the whole file come from the type ts_DataTyp_C rather than from
            // a property, unlike the identity-based names used for production time flows.
            var file = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataTyp_C), cultures),
                Columns = new[]
                {
                    new CsvColumn
                    {
                        // No localized names are set for the identity column; only the data type
                        // is declared.
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int
                    },
					new CsvColumn
					{
						Name = "Name",
						DataType = CsvDataType.String,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataTyp>(a => a.Name, cultures)
					},
					new CsvColumn
					{
						Name = "BranchId",
						DataType = CsvDataType.Int,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataTyp>(a => a.SparteID, cultures),
						Relations = new[]
						{
							new CsvRelation
							{
								// Must equal the file name of the branches export and its identity
								// column, so BranchId values can be resolved there.
								CsvFile = "branches.csv",
								Column = "BranchId"
							}
						}
					},
					new CsvColumn
					{
						Name = "IsSpecial",
						DataType = CsvDataType.Boolean,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataTyp>(a => a.IsSpezialEvent, cultures)
					}, 
					ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                }
            };

            // The last-modified columns come from shared helpers and must agree with the last two
            // entries of InitializeFunctions.
            return file;
        }
    }
}
