using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of bjbdepartments.csv, the departments of the stage yearbook.</summary>
    public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>, ICsvMetaDataProvider
    {
        public const string FileName = "bjbdepartments.csv";

        public const string IdentityColumnName = "DepartmentId";

        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
        {
            return new[]
            {
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>(IdentityColumnName, data => data.DepartmentId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", data => data.Name),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", data => data.Sort),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            return new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataBuehnenJahrbuchDepartment_C), cultures),
                Columns = new[]
                {
                    new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
                    new CsvColumn { Name = "Name", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchDepartment>(a => a.Name, cultures) },
                    new CsvColumn { Name = "Sort", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchDepartment>(a => a.Sort, cultures) },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };
        }
    }
}
