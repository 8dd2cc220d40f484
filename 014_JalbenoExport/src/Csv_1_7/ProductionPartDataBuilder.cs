// ProductionPartDataBuilder of CSV export 1.7, taken over from the one of 1.9; CSV export 1.8 uses it too.
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using System.Globalization;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    public class ProductionPartDataBuilder : Core.Export.CsvDataBuilder<ts_DataStueckeTeil>, Export.Csv.ICsvMetaDataProvider
    {
        public const string FileName = "productionparts.csv";

        protected override Tuple<string, Func<ts_DataStueckeTeil, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("ParentProductionId", data => data.ParentProductionId),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("ChildProductionId", data => data.ChildProductionId),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("Sort", data => data.Sort),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataStueckeTeil, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeTeil>(pp => pp.ProductionPartId, cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "ParentProductionId",
                        DataType = Framework.Csv.MetaData.CsvDataType.Int,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueckeTeil>(a => a.ParentProductionId, cultures),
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

            return result;
        }
    }
}
