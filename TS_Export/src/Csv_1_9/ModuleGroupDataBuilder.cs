namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using System.Globalization;

    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Security;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Exports all data from the ModuleGroup table to a csv file.
    /// A file with meta data is created as well.
    /// </summary>
    public class ModuleGroupDataBuilder : CsvDataBuilder<ts_DataGroup>, ICsvMetaDataProvider
    {
        /// <summary>The file name of the csv file.</summary>
        public const string FileName = "modulegroups.csv";
        /// <summary>
        /// The name of the identity column in the csv file. Using this name within a function table
        /// will cause problems when Jalbeno looks for the class that corresponds to a function table.
        /// </summary>
        public const string IdentityColumnName = "ModuleGroupId";

        /// <summary>
        /// Creates a list of tuples that can calculate the data for every csv file column.
        /// </summary>
        /// <returns>A list of tuples that can calculate the data for every csv file column.</returns>
        protected override Tuple<string, Func<ts_DataGroup, object>>[] InitializeFunctions()
        {
            // Modul is cast to ts_Module and written twice: "d" gives the numeric value for
            // ModuleId and "g" gives the enum name for ModuleName. A value with no defined name
            // still formats, with "g" giving its number. Names must match those in GetMetaData.
            return new[]
           {
               new Tuple<string, Func<ts_DataGroup, object>>(
                   IdentityColumnName,
                   data => data.GruppeID),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "Name",
                   data => data.Name.ConvertLineBreaks()),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "ModuleId",
                   data => data.Modul.ToString("d")),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "ModuleName",
                   data => data.Modul.ToString("g")),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "LastModifiedOn",
                   data => data.LastModified.GetInvariantLongDate()),

               new Tuple<string, Func<ts_DataGroup, object>> (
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
            // Localized names for the whole file come from the type ts_DataGroup_C.
            var file = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataGroup_C), cultures),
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
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataGroup>(a => a.Name, cultures)
					},
					new CsvColumn
					{
						Name = "ModuleId",
						DataType = CsvDataType.CreateEnumDataType<ts_Module>(cultures),
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataGroup>(a => a.Modul, cultures)
					},
					new CsvColumn
					{
						Name = "ModuleName",
						DataType = CsvDataType.String,
						LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataGroup>(a => a.Modul, cultures)
					},
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                }
            };

            // ModuleId and ModuleName both take their localized names from the Modul property, so
            // both columns show the same localized heading; ModuleId is typed as the ts_Module
            // enum, matching the "d" value written above.
            return file;
        }
    }
}
