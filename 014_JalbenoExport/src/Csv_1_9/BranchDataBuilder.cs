using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of branches.csv, the branches (Sparten) of the organisation.</summary>
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>, ICsvMetaDataProvider
    {
        public const string FileName = "branches.csv";

        public const string IdentityColumnName = "BranchId";

        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataSparte, object>>(IdentityColumnName, data => data.SparteID),
                new Tuple<string, Func<ts_DataSparte, object>>("Name", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            return new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataSparte_C), cultures),
                Columns = new[]
                {
                    new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
                    new CsvColumn { Name = "Name", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSparte>(a => a.Name, cultures) },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };
        }
    }
}
