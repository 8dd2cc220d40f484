/*
 * Turns ts_DataVKStatus records into sale state CSV columns by giving the CsvDataBuilder base each
 * column name paired with a selector that reads one value from a record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    public class SaleStateDataBuilder : CsvDataBuilder<ts_DataVKStatus>
    {
        protected override Tuple<string, Func<ts_DataVKStatus, Object>>[] InitializeFunctions()
        {
            // Only VkStatusNr is passed through raw. The short, display and _en name texts each go
            // through ConvertLineBreaks, and the change date and user get the same ExportHelper
            // formatting as in the other builders.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("SaleStateId", saleState => saleState.VkStatusNr),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("ShortName", saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusKurz)),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("Name", saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusBez)),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("InvariantName", saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusBez_en)),
                
                // Common columns
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
