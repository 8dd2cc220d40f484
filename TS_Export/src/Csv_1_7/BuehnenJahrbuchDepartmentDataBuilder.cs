/*
 * Lists the five CSV columns exported for ts_DataBuehnenJahrbuchDepartment records, pairing each
 * header with a selector. DepartmentId, Name and Sort are returned as stored, and only the
 * last-modified date and user go through ExportHelper.
 */
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
    {
        protected override System.Tuple<string, System.Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
        {
            return new []
            {
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("DepartmentId", x => x.DepartmentId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", x => x.Name),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", x => x.Sort),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", x => ExportHelper.GetInvariantLongDate(x.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", x => ExportHelper.GetUserName(x.UserModified))                
            };
        }
    }
}
