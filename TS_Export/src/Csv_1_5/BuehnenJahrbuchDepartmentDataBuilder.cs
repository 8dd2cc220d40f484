/*
 * Maps ts_DataBuehnenJahrbuchDepartment records to CSV columns: department id, name, sort
 * position, and the last-modified date and user, each given as a column name with a selector.
 */
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
        {
            return new[]
                {
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("DepartmentId", (data) => data.DepartmentId),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", (data) => data.Name),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", (data) => data.Sort),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
