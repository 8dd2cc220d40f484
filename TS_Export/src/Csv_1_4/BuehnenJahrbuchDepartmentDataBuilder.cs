/*
 * Maps Buehnen Jahrbuch department records to CSV columns by handing the CsvDataBuilder base a
 * list of header names, each paired with a function that reads one value from a
 * ts_DataBuehnenJahrbuchDepartment.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
        {
            // Name is passed through unchanged here, unlike the builders that run names through
            // ConvertLineBreaks, and the two LastModified columns use the same helpers as the
            // sibling builders.
            return new[]
                {
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("DepartmentId", data => data.DepartmentId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", data => data.Name),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", data => data.Sort),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
