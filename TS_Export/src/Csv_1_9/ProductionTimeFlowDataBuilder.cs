namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using System.Globalization;

    using Jalbeno.Core.Export;
	using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Exports all data from the ProductionTimeFlow table to a csv file.
    /// A file with meta data is created as well.
    /// </summary>
    public class ProductionTimeFlowDataBuilder : CsvDataBuilder<ts_DataProductionTimeFlow>, ICsvMetaDataProvider
    {
        /// <summary>The file name of the csv file.</summary>
        public const string FileName = "productiontimeflows.csv";
        /// <summary>
        /// The name of the identity column in the csv file. Using this name within a function table
        /// will cause problems when Jalbeno looks for the class that corresponds to a function table. 
        /// </summary>
        public const string IdentityColumnName = "ProductionTimeFlowId";

        /// <summary>
        /// Creates a list of tuples that can calculate the data for every csv file column.
        /// </summary>
        /// <returns>A list of tuples that can calculate the data for every csv file column.</returns>
        protected override Tuple<string, Func<ts_DataProductionTimeFlow, object>>[] InitializeFunctions()
        {
            // Each tuple pairs a csv column name with the function that yields its value. Names
            // here must match the column names in GetMetaData, which lists the same columns in the
            // same order. Numbers are written with the invariant culture so the file reads the
            // same whatever culture the export runs under.
            return new[]
           {
               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   IdentityColumnName,
                   data => data.ProductionTimeFlowId),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   "ProductionId",
                   data => data.ProductionId),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   "Name",
                   data => data.Name.ConvertLineBreaks()),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   "IsPause",
                   data => data.IsPause.ConvertBoolToString()),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   "Position",
                   data => data.Position.ToString(CultureInfo.InvariantCulture)),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   "Duration",
                   data => data.Duration.ToString(CultureInfo.InvariantCulture)),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
                   "LastModifiedOn",
                   data => data.LastModified.GetInvariantLongDate()),

               new Tuple<string, Func<ts_DataProductionTimeFlow, object>>(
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
            // The file name and column names given here must match FileName and the names used in
            // InitializeFunctions, or the metadata will describe columns the data file does not
            // contain.
            var file = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataProductionTimeFlow>(f => f.ProductionTimeFlowId, cultures),
                Columns = new[]
                {
                    new CsvColumn
                    {
                        // The identity column gets no localized names here; the file's own
                        // localized names, taken from ProductionTimeFlowId, already stand for it.
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int,
                    },
                    new CsvColumn
                    {
                        Name = "ProductionId",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataProductionTimeFlow>(a => a.ProductionId, cultures),
                        Relations = new[]
	                    {
		                    new CsvRelation
		                    {
			                    // This must equal the file name written by the builder for
			                    // productions, and Column must name its identity column, or the
			                    // link points at nothing.
			                    CsvFile = "productions.csv",
			                    Column = "ProductionId"
		                    }
	                    }
                    },
					new CsvColumn
					{
						Name = "Name",
						DataType = CsvDataType.String,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataProductionTimeFlow>(a => a.Name, cultures)
					},
					new CsvColumn
					{
						Name = "IsPause",
						DataType = CsvDataType.Boolean,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataProductionTimeFlow>(a => a.IsPause, cultures)
					},
					new CsvColumn
					{
						Name = "Position",
						DataType = CsvDataType.Int,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataProductionTimeFlow>(a => a.Position, cultures)
					},
					new CsvColumn
					{
						Name = "Duration",
						DataType = CsvDataType.Int,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataProductionTimeFlow>(a => a.Duration,cultures)
					},
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                }
            };

            // The two last-modified columns come from shared helpers, so their names must agree
            // with the "LastModifiedOn" and "LastModifiedBy" entries above.
            return file;
        }
    }
}
