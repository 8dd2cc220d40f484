/*
 * Defines the Csv_1_2 export columns for ts_DataBuehnenJahrbuchForm records. Each column pairs a
 * header with a lambda that reads one field, and the last two columns go through ExportHelper.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_2
{
    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
    {
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            return new[]
				{
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("FormId", (data) => data.FormId),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", (data) => data.DepartmentId),
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Name", (data) => data.Name),
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", (data) => data.OrderIndex),
					Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", (data) => data.DisplayName),
				    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
				};
        }
    }
}
