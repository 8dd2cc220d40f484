// RoleCategoryDataBuilder of CSV export 1.4, taken over from the one of 1.9; CSV export 1.5, 1.6, 1.7, 1.8 use it too.
namespace Jalbeno.Export.Csv_1_4
{
    using System;
    using System.Globalization;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Extensions;

    public class RoleCategoryDataBuilder : Core.Export.CsvDataBuilder<ts_DataRolleLeitung>, Export.Csv.ICsvMetaDataProvider
    {
        public const string FileName = "rolecategories.csv";

        public const string IdentityColumnName = "RoleCategoryId";

        protected override Tuple<string, Func<ts_DataRolleLeitung, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataRolleLeitung, object>>(IdentityColumnName, data => data.RollenLtgID),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("Name", data => data.Rolle.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("TypeId", data => data.Leitungsgruppe.GetVal()),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("LastModifiedOn", production => production.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataRolleLeitung, object>>("LastModifiedBy", production => production.UserModified.GetUserName()),
            };
        }

        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var result = new Framework.Csv.MetaData.CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataRolleLeitung_C), cultures),
                Columns = new[]
                {
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = IdentityColumnName,
                        DataType = Framework.Csv.MetaData.CsvDataType.Int
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "Name",
                        DataType = Framework.Csv.MetaData.CsvDataType.String,
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataRolleLeitung>(a => a.Rolle, cultures)
                    },
                    new Framework.Csv.MetaData.CsvColumn
                    {
                        Name = "TypeId",
                        DataType = Framework.Csv.MetaData.CsvDataType.CreateEnumDataType<ts_DataRolleLeitung.RollenBereich>(cultures),
                        LocalizedNames = Export.Csv.ExportHelper.CreateLocalizedNamesForProperty<ts_DataRolleLeitung>(a => a.Leitungsgruppe, cultures)
                    },
                    Export.Csv.ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    Export.Csv.ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };

            return result;
        }
    }
}
