// RoleDataBuilder of CSV export 1.0, taken over from the one of 1.9; CSV export 1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8 use it too.
namespace Jalbeno.Export.Csv_1_0
{
    using System;
    using System.Globalization;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    public class RoleDataBuilder : Core.Export.CsvDataBuilder<ts_DataBesetzungStd>, Export.Csv.ICsvMetaDataProvider
    {
        public const string FileName = "roles.csv";

        public const string IdentityColumnName = "RoleId";

        protected override Tuple<string, Func<ts_DataBesetzungStd, object>>[] InitializeFunctions()
        {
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

        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzungStd>(b => b.Rolleid, cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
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

            return result;
        }
    }
}
