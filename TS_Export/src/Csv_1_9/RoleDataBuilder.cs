/*
 * Describes and fills roles.csv, with one row per ts_DataBesetzungStd record. InitializeFunctions
 * pairs each output column name with a function that reads or derives that column's value from a
 * record. GetMetaData declares the same columns with data types, localized names for the given
 * cultures, and links to rolecategories.csv and productions.csv. RoleId is the identity column,
 * and RoleCategoryId and ProductionId refer to the identity columns of those other files.
 */
namespace Jalbeno.Export.Csv_1_9
{
    using System;
    using System.Globalization;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    /// <summary>
    /// The data builder for csv files of type <see cref="ts_DataBesetzungStd"/>.
    /// </summary>
    public class RoleDataBuilder : Core.Export.CsvDataBuilder<ts_DataBesetzungStd>, Export.Csv.ICsvMetaDataProvider
    {
        /// <summary>
        /// The name of the csv file.
        /// </summary>
        public const string FileName = "roles.csv";

        /// <summary>
        /// The name of the primary key column.
        /// </summary>
        public const string IdentityColumnName = "RoleId";

        /// <summary>
        /// Creates the functions for extracting the column values for each csv row.
        /// </summary>
        /// <returns>
        /// The functions for extracting the column values.
        /// </returns>
        protected override Tuple<string, Func<ts_DataBesetzungStd, object>>[] InitializeFunctions()
        {
            // Name, Sort0, Sort1 and Sort2 are read from RoleExport, Pos, Leporello and Plakat.
            // Name first passes through ConvertLineBreaks, and the two flags go through
            // ConvertBoolToString. IsProductionteam is derived rather than read: it is true only
            // when StdVst equals eInVst.Main, and any other StdVst value gives false. For example,
            // a role whose StdVst is Main yields the string ConvertBoolToString produces for true.
            return new[]
            {
                new Tuple<string, Func<ts_DataBesetzungStd, object>>(IdentityColumnName, data => data.Rolleid),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("RoleCategoryId", data => data.RolleLtgID),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("ProductionId", data => data.Snr),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("Name", data => data.RoleExport.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("Sort0", data => data.Pos),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("Sort1", data => data.Leporello),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("Sort2", data => data.Plakat),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("IsStarRole", data => data.IsStarRole.ConvertBoolToString()),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("LastModifiedOn", production => production.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("LastModifiedBy", production => production.UserModified.GetUserName()),
                new Tuple<string, Func<ts_DataBesetzungStd, object>>("IsProductionteam", production => (production.StdVst == eInVst.Main).ConvertBoolToString())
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
            // As in the role-category and sale-state builders, DisplayFormat refers to the Name
            // column. The file's localized names come from the Rolleid property.
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(b => b.Rolleid, cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        // The identity column, like the identity columns of the other builders,
                        // carries a data type but no localized names.
                        Name = IdentityColumnName,
                        DataType = Framework.Csv.MetaData.CsvDataType.Int
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "RoleCategoryId",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.RolleLtgID, cultures),
                        Relations = new[]
                        {
                            new Framework.Csv.MetaData.CsvRelation
                            {
                                // These two strings equal RoleCategoryDataBuilder.FileName and its
                                // IdentityColumnName but are written as literals. Renaming either
                                // constant requires changing this relation too.
                                CsvFile = "rolecategories.csv",
                                Column = "RoleCategoryId"
                            }
                        }
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "ProductionId",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.Snr, cultures),
                        Relations = new[]
                        {
                            new Framework.Csv.MetaData.CsvRelation
                            {
                                // The relation targets the same productions.csv column that the
                                // parent and child columns of productionparts.csv point to.
                                CsvFile = "productions.csv",
                                Column = "ProductionId"
                            }
                        }
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Name",
                        DataType = Framework.Csv.MetaData.CsvDataType.String,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.RoleExport, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Sort0",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.Pos, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Sort1",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.Leporello, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Sort2",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.Plakat, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "IsStarRole",
                        DataType = Framework.Csv.MetaData.CsvDataType.Boolean,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.IsStarRole, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "IsProductionteam",
                        DataType = Framework.Csv.MetaData.CsvDataType.Boolean,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(a => a.StdVst, cultures)
                    },
                    Export.Csv.ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    Export.Csv.ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };

            // IsProductionteam is declared Boolean and takes its localized names from StdVst, the
            // enum property its value is compared against.
            return result;
        }
    }
}
