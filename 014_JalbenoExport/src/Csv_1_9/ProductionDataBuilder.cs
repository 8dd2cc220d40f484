using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of productions.csv, the productions of the seasons overlapping the export period.</summary>
    public class ProductionDataBuilder : CsvDataBuilder<ts_DataStueck>, ICsvMetaDataProvider
    {
        public const string FileName = "productions.csv";

        public const string IdentityColumnName = "ProductionId";

        protected override Tuple<string, Func<ts_DataStueck, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataStueck, object>>(IdentityColumnName, data => data.SNr),
                new Tuple<string, Func<ts_DataStueck, object>>("Title", data => data.Originaltitel.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataStueck, object>>("Writer", data => data.Komponist.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataStueck, object>>("Description", data => data.Description.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataStueck, object>>("Language", data => data.Language),
                new Tuple<string, Func<ts_DataStueck, object>>(GenreDataBuilder.IdentityColumnName, data => data.Genre == null ? (object)string.Empty : data.Genre.TypID),
                new Tuple<string, Func<ts_DataStueck, object>>("PublishInWeb", data => data.WebPublish.ConvertBoolToString()),
                new Tuple<string, Func<ts_DataStueck, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataStueck, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            return new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Title",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataStueck_C), cultures),
                Columns = new[]
                {
                    new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
                    new CsvColumn { Name = "Title", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueck>(a => a.Originaltitel, cultures) },
                    new CsvColumn { Name = "Writer", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueck>(a => a.Komponist, cultures) },
                    new CsvColumn { Name = "Description", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueck>(a => a.Description, cultures) },
                    new CsvColumn { Name = "Language", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueck>(a => a.Language, cultures) },
                    new CsvColumn { Name = GenreDataBuilder.IdentityColumnName, DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueck>(a => a.Genre, cultures), Relations = new[] { new CsvRelation { CsvFile = GenreDataBuilder.FileName, Column = GenreDataBuilder.IdentityColumnName } } },
                    new CsvColumn { Name = "PublishInWeb", DataType = CsvDataType.Boolean, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataStueck>(a => a.WebPublish, cultures) },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };
        }
    }
}
