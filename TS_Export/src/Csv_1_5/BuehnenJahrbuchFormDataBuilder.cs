/*
 * Maps ts_DataBuehnenJahrbuchForm records to CSV columns, and each form row carries the
 * DepartmentId that links it to rows from BuehnenJahrbuchDepartmentDataBuilder.
 */
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;


    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("FormId", (data) => data.FormId),
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", (data) => data.DepartmentId),
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Name", (data) => data.Name),
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", (data) => data.OrderIndex),
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", (data) => data.DisplayName),
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
