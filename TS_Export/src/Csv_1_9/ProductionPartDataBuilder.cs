/*
 * Describes and fills the productionparts.csv file, where each row links a parent production to a
 * child production in a sort position. InitializeFunctions pairs each column name with a function
 * that reads that column's value from one ts_DataStueckeTeil record. GetMetaData separately
 * describes the same columns for the given cultures: their data types, localized names and links
 * into productions.csv. The column names are repeated as string literals in both methods, so
 * renaming a column means changing it in both places.
 */
namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using System.Globalization;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    /// <summary>
    /// The data builder for csv files of type <see cref="ts_DataStueckeTeil"/>.
    /// </summary>
    public class ProductionPartDataBuilder : Core.Export.CsvDataBuilder<ts_DataStueckeTeil>, Export.Csv.ICsvMetaDataProvider
    {
        /// <summary>
        /// The name of the csv file.
        /// </summary>
        public const string FileName = "productionparts.csv";

        /// <summary>
        /// Creates the functions for extracting the column values for each csv row.
        /// </summary>
        /// <returns>
        /// The functions for extracting the column values.
        /// </returns>
        protected override Tuple<string, Func<ts_DataStueckeTeil, object>>[] InitializeFunctions()
        {
            // Ids and Sort are passed through unchanged as boxed objects. The modification date
            // goes through GetInvariantLongDate and the user through GetUserName before being
            // returned. The order of these five pairs matches the column order declared in
            // GetMetaData.
            return new[]
            {
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("ParentProductionId", data => data.ParentProductionId),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("ChildProductionId", data => data.ChildProductionId),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("Sort", data => data.Sort),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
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
            // The file's localized names are taken from the ProductionPartId property for the
            // given cultures. The last-modified columns at the end come from shared ExportHelper
            // factories rather than being written out here.
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeTeil>(pp => pp.ProductionPartId, cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        // This file declares no IdentityColumnName and no key column of its own.
                        // Each row is identified only through the two production id columns below.
                        Name = "ParentProductionId",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeTeil>(a => a.ParentProductionId, cultures),
                        Relations = new[]
                        {
                            new Framework.Csv.MetaData.CsvRelation
                            {
                                // Both ParentProductionId and ChildProductionId point at the same
                                // productions.csv column, so one row relates two rows of that
                                // file.
                                CsvFile = "productions.csv",
                                Column = "ProductionId"
                            }
                        }
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "ChildProductionId",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeTeil>(a => a.ChildProductionId, cultures),
                        Relations = new[]
                        {
                            new Framework.Csv.MetaData.CsvRelation
                            {
                                CsvFile = "productions.csv",
                                Column = "ProductionId"
                            }
                        }
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Sort",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeTeil>(a => a.Sort, cultures)
                    },
                    Export.Csv.ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    Export.Csv.ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };

            // A new CsvFile is built on every call, so each call can pass a different set of
            // cultures.
            return result;
        }
    }
}
