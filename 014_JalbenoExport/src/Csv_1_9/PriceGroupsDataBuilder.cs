using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of pricegroups.csv, the price groups valid in the export period.</summary>
    public class PriceGroupsDataBuilder : CsvDataBuilder<ts_DataPreise>, ICsvMetaDataProvider
    {
        public const string FileName = "pricegroups.csv";

        public const string IdentityColumnName = "PriceGroupId";

        protected override Tuple<string, Func<ts_DataPreise, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataPreise, object>>(IdentityColumnName, data => data.PreisNr),
                new Tuple<string, Func<ts_DataPreise, object>>("ShortName", data => data.ShortName.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPreise, object>>("Name", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPreise, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataPreise, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            return new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataPreise_C), cultures),
                Columns = new[]
                {
                    new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
                    new CsvColumn { Name = "ShortName", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPreise>(a => a.ShortName, cultures) },
                    new CsvColumn { Name = "Name", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPreise>(a => a.Name, cultures) },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };
        }
    }
}
