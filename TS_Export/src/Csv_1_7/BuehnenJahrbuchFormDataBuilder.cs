/*
 * Describes the columns for exporting form records to CSV: InitializeFunctions returns pairs of
 * header name and value reader to the CsvDataBuilder base class. Identifier and text properties
 * are handed over unchanged, while the modification timestamp and user are passed through
 * ExportHelper first.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_7
{
    public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
    {
        /// <summary>
        /// Header text and property names need not match: the Sort header is fed from OrderIndex,
        /// so renaming that property leaves the CSV header unchanged.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
        {
            return new[]
            {
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("FormId", data => data.FormId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", data => data.DepartmentId),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Name", data => data.Name),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", data => data.OrderIndex),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", data => data.DisplayName),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
