// SaleStateDataBuilder of CSV export 1.0, taken over from the one of 1.6; CSV export 1.1, 1.2, 1.3, 1.4, 1.5 use it too.
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
    public class SaleStateDataBuilder : CsvDataBuilder<ts_DataVKStatus>
    {
        protected override Tuple<string, Func<ts_DataVKStatus, Object>>[] InitializeFunctions()
        {
            return new[]
            {
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("SaleStateId", saleState => saleState.VkStatusNr),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("ShortName", saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusKurz)),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("Name", saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusBez)),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("InvariantName", saleState => ExportHelper.ConvertLineBreaks(saleState.VKStatusBez_en)),
                
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataVKStatus, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
