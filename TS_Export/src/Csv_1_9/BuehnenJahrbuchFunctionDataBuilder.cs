/*
 * Turns BuehnenJahrbuch function records into rows of bjbfunctions.csv and describes that file for
 * readers of the export. InitializeFunctions maps each of seven column names to a reader over
 * ts_DataBuehnenJahrbuchFunction. GetMetaData lists the same seven columns in the same order, with
 * their data types, localized captions and a link from SubdivisionId to the subdivisions file.
 * Change both lists together so the description keeps matching the rows.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>, ICsvMetaDataProvider
    {
        // The file name. This name is used for referencing edges that point to this type
        public const string FileName = "bjbfunctions.csv";

        /// <summary>
        /// The persons-functions builder points its FunctionId relation at this column of
        /// bjbfunctions.csv. Renaming the column here would leave that relation naming a column
        /// that no longer exists.
        /// </summary>
        public const string IdentityColumnName = "FunctionId";

        /// <summary>
        /// SortByGender is the only column here not written as the raw property value. The bool
        /// goes through ConvertBoolToString, so the cell holds whatever that method makes of the
        /// flag.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
        {
            return new[]
             {
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>(IdentityColumnName, data => data.FunctionId),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SubdivisionId", data => data.SubdivisionId),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", data => data.Name),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", data => data.Sort),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SortByGender", data => data.SortByGender.ConvertBoolToString()),

                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        /// <summary>
        /// Each call builds a new CsvFile from the cultures passed in, and ExportHelper produces
        /// every localized caption for those cultures. The last two columns are the shared
        /// last-modified definitions that all three builders use.
        /// </summary>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // As with forms, DisplayFormat names the Name column, and the identity column is the
            // only one without localized names.
            var result = new CsvFile()
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataBuehnenJahrbuchFunction_C), cultures),
                Columns = new[]
                {
                    new CsvColumn {Name = IdentityColumnName, DataType = CsvDataType.Int},
                    new CsvColumn
                    {
                        Name = "SubdivisionId", 
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchFunction>(a => a.SubdivisionId, cultures),
                        Relations = new[]
                        {
                            new CsvRelation
                            {
                                // The target file name is a literal. It has to equal the
                                // subdivisions file's own name for the link to resolve.
                                CsvFile = "bjbsubdevisions.csv",
                                Column = "SubdivisionId"
                            }
                        }
                    },
                    new CsvColumn
                    {
                        Name = "Name", 
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchFunction>(a => a.Name, cultures)
                    },
                    new CsvColumn
                    {
                        Name = "Sort",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchFunction>(a => a.Sort, cultures)
                    },
                    new CsvColumn
                    {
                        Name = "SortByGender",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchFunction>(a => a.SortByGender, cultures)
                    },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                    
                }
            };

            return result;
        }
    }
}
