/*
 * Maps Buehnen Jahrbuch form records to CSV columns by giving the CsvDataBuilder base a list of
 * header names, each with one value-reading function. Each form row names its department through a
 * DepartmentId column, the same header the department builder uses for its key.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            // The column headed Sort reads OrderIndex, not a Sort property, so a rename on either
            // side must keep this pairing in step.
            return new[]
                {
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("FormId", data => data.FormId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", data => data.DepartmentId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Name", data => data.Name),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", data => data.OrderIndex),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", data => data.DisplayName),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
