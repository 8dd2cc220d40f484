/*
 * Turns BuehnenJahrbuch form records into rows of bjbforms.csv and describes that file for readers
 * of the export. InitializeFunctions pairs each column name with a lambda that reads its value
 * from one ts_DataBuehnenJahrbuchForm. GetMetaData builds the matching CsvFile, which gives each
 * column a type and localized captions and links DepartmentId to the departments file. Both lists
 * name the same seven columns in the same order, so a column added to one should be added to the
 * other.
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
    /// <summary>
    /// As a CsvDataBuilder it supplies the per-column readers from InitializeFunctions, and as an
    /// ICsvMetaDataProvider it supplies the schema from GetMetaData.
    /// </summary>
    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>, ICsvMetaDataProvider
    {
        // The file name. This name is used for referencing edges that point to this type
        public const string FileName = "bjbforms.csv";

        /// <summary>
        /// Both the first reader and the first metadata column use this constant, so the two cannot
        /// drift apart on the identity column's name.
        /// </summary>
        public const string IdentityColumnName = "FormId";

        /// <summary>
        /// The header "Sort" is filled from OrderIndex, so here the header and the property names
        /// differ. The metadata column of the same name also takes its captions from OrderIndex.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            return new[]
             {
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>(IdentityColumnName, data => data.FormId),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", data => data.DepartmentId),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Name", data => data.Name),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", data => data.OrderIndex),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", data => data.DisplayName),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                 Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat "Name" names the Name column declared below. The identity column is
            // the only one given no localized names.
            var result = new CsvFile()
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataBuehnenJahrbuchForm_C), cultures),
                Columns = new[]
                {
                    new CsvColumn {Name = IdentityColumnName, DataType = CsvDataType.Int},
                    new CsvColumn
                    {
                        Name = "DepartmentId", 
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchForm>(a => a.DepartmentId, cultures),
                        Relations = new[]
                        {
                            new CsvRelation
                            {
                                // The relation points at the departments file by its literal name
                                // and at its DepartmentId column. Both strings must match that
                                // file's own name and column for the link to resolve.
                                CsvFile = "bjbdepartments.csv",
                                Column = "DepartmentId"
                            }
                        }
                    },
                    new CsvColumn
                    {
                        Name = "Name", 
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchForm>(a => a.Name, cultures)
                    },
                    new CsvColumn
                    {
                        Name = "Sort",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchForm>(a => a.OrderIndex, cultures)
                    },
                    new CsvColumn
                    {
                        Name = "DisplayName",
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchForm>(a => a.DisplayName, cultures)
                    },

                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                    
                }
            };

            return result;
        }
    }
}
