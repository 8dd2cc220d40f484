/*
 * Writes one row per ts_DataPersContract into bjbpersonsfunctions.csv; each row ties a person to a
 * BuehnenJahrbuch function and adds a sort value and a position text. InitializeFunctions reads
 * PersNr, BJBAufgabeNr, BJBSort and BJBGenPos plus the last-modified fields. GetMetaData describes
 * the same six columns in the same order. Both id columns carry relations, one to persons.csv and
 * one to the functions file, so the rows link the two.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>
    /// The rows are contracts rather than a type with its own key. The class declares no identity
    /// column, and the file's DisplayFormat is left unset.
    /// </summary>
    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>, ICsvMetaDataProvider
    {
        // The file name. This name is used for referencing edges that point to this type
        public const string FileName = "bjbpersonsfunctions.csv";

        /// <summary>
        /// Here the header names differ from the property names. PersonId reads PersNr, FunctionId
        /// reads BJBAufgabeNr, Sort reads BJBSort and PositionDescription reads BJBGenPos. The
        /// metadata below takes each column's captions from the same property.
        /// </summary>
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            return new[]
             {
                 Tuple.Create<string, Func<ts_DataPersContract, object>>("PersonId", data => data.PersNr),
                 Tuple.Create<string, Func<ts_DataPersContract, object>>("FunctionId", data => data.BJBAufgabeNr),
                 Tuple.Create<string, Func<ts_DataPersContract, object>>("Sort", data => data.BJBSort),
                 Tuple.Create<string, Func<ts_DataPersContract, object>>("PositionDescription", data => data.BJBGenPos),

                 Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                 Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var result = new CsvFile()
            {
                Name = FileName,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersContract>(c => c.BJBPersonNr, cultures),
                Columns = new[]
                {
                    new CsvColumn
                    {
                        Name = "PersonId", 
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersContract>(a => a.PersNr, cultures),
                        Relations = new[]
                        {
                            new CsvRelation
                            {
                                // The person link targets persons.csv and its PersonId column.
                                // PersNr values should therefore match the identity values in that
                                // file.
                                CsvFile = "persons.csv",
                                Column = "PersonId"
                            }
                        }
                    },
                    new CsvColumn
                    {
                        Name = "FunctionId",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersContract>(a => a.BJBAufgabeNr, cultures),
                        Relations = new[]
                        {
                            new CsvRelation
                            {
                                // This literal equals BuehnenJahrbuchFunctionDataBuilder.FileName,
                                // and "FunctionId" equals that builder's IdentityColumnName. If
                                // either constant changes, this relation must change with it.
                                CsvFile = "bjbfunctions.csv",
                                Column = "FunctionId"
                            }
                        }
                    },
                    new CsvColumn
                    {
                        Name = "Sort", 
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersContract>(a => a.BJBSort, cultures)
                    },
                    new CsvColumn
                    {
                        Name = "PositionDescription", 
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPersContract>(a => a.BJBGenPos, cultures)
                    },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                }
            };

            return result;
        }
    }
}
