/*
 * Exports the links between seasons and productions as seasonproductions.csv, one row per
 * ts_DataStueckeSpielzeit record. Each row holds a season id, a production id and the two audit
 * columns. GetMetaData describes the same four columns in the same order and marks both id columns
 * as references into seasons.csv and productions.csv. Unlike the season builder, it declares no
 * identity-column constant and sets no DisplayFormat.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;
using System.Linq.Expressions;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_9
{
    public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit>, ICsvMetaDataProvider
    {
        public const string FileName = "seasonproductions.csv";

        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions()
        {
            // Both ids are written exactly as the record returns them. The audit columns use the
            // same ExportHelper calls as the other builders, so their cells have the same format
            // in every file.
            return new []
            {
                 new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("SeasonId", data => data.SeasonId),
                 new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("ProductionId", data => data.ProductionId),
                 new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                 new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {

            // The file-level localized names are taken from the StueckeSPZID property, which is
            // not itself one of the exported columns.
            var result = new CsvFile
                             {
                                 Name = FileName,
                                 LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeSpielzeit>(ps => ps.StueckeSPZID, cultures),
                                 Columns = new []
                                               {
                                                   new CsvColumn
                                                       {
                                                           // The relation targets are literal strings that
                                                           // equal SeasonDataBuilder.FileName and
                                                           // IdentityColumnName, and likewise for
                                                           // productions.csv. If a target file or its identity
                                                           // column is renamed, these strings have to be
                                                           // changed to match.
                                                           Name = "SeasonId",
                                                           DataType = CsvDataType.Int,
                                                           LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeSpielzeit>(a=> a.SeasonId, cultures),
                                                           Relations = new[] { new CsvRelation { CsvFile = "seasons.csv", Column = "SeasonId" } }
                                                       },
                                                   new CsvColumn
                                                   {
                                                       Name = "ProductionId",
                                                       DataType = CsvDataType.Int,
                                                       LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeSpielzeit>(a=> a.ProductionId, cultures),
                                                       Relations = new[] { new CsvRelation { CsvFile = "productions.csv", Column = "ProductionId" } }
                                                   },
                                                   ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                                                   ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                                               }
                             };

            // When GetMetaData is called with no arguments, cultures is an empty array, and it is
            // passed unchanged to every ExportHelper call above.
            return result;
        }
    }
}
