/*
 * Defines how one ts_DataAuff record becomes twenty named export values for the Csv_1_1 format, by
 * handing named selector functions to the generic CsvDataBuilder base. Plain ID fields are
 * returned as stored. Dates, times, flags, free text, two integer IDs and the modifying user are
 * routed through ExportHelper, so the exact form of those values comes from that helper. The
 * builder keeps no state of its own; its only contribution is the array returned from
 * InitializeFunctions.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    /// <summary>
    /// Fixing ts_DataAuff as the generic argument means every selector below receives exactly one
    /// such record.
    /// </summary>
    public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>
    {
        /// <summary>
        /// Builds a new array on every call. Each entry pairs a name string with a lambda from one
        /// ts_DataAuff to object. The lambdas only read the record they are given. Any value-type
        /// property returned directly is boxed, because the delegate's return type is object.
        /// </summary>
        protected override Tuple<string, Func<ts_DataAuff, object>>[] InitializeFunctions()
        {
            // Date, StartWebPublishingOn, StartSalePublishingOn and LastModifiedOn use
            // GetInvariantLongDate, and the two times use GetTime. The four flags go through
            // ConvertBoolToString. AlternativeTitle is filled from BemerkungOnly via
            // ConvertLineBreaks. SaleStateId and ExterneSpielplanID go through
            // GetStringValue<int>.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "ActivityId", (data) => data.AuffNr),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "ActivityCategoryId", data => data.AuffTNr),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "StageId", data => data.ZrNr),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "ProductionId", data => data.Snr),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "Date", data => ExportHelper.GetInvariantLongDate(data.Datum)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "StartTime", data => ExportHelper.GetTime(data.Start)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "EndTime", data => ExportHelper.GetTime(data.End)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "PrintStartTime", data => ExportHelper.ConvertBoolToString(data.VonZeitDrucken)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "PrintEndTime", data => ExportHelper.ConvertBoolToString(data.BisZeitDrucken)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "AlternativeTitle", data => ExportHelper.ConvertLineBreaks(data.BemerkungOnly)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "PlanningStateId", data => data.StatusID),                            
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "PriceGroupId", data => data.PreisNr),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "PublishInWeb", data => ExportHelper.ConvertBoolToString(data.PublishWeb)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "StartWebPublishingOn", data => ExportHelper.GetInvariantLongDate(data.StartWeb)),                            
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "PublishInSale", data => ExportHelper.ConvertBoolToString(data.PublishVK)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "StartSalePublishingOn", data => ExportHelper.GetInvariantLongDate(data.StartVK)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "SaleStateId", data => ExportHelper.GetStringValue<int>(data.SaleStateId)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "ExternalActivityId", data => ExportHelper.GetStringValue<int>(data.ExterneSpielplanID)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                            Tuple.Create<string, Func<ts_DataAuff, object>>(
                           "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
