/*
 * Defines the CSV columns for exporting ts_DataAuff records. InitializeFunctions returns pairs,
 * each made of a column header and a function that reads one value from a record. Plain
 * identifiers such as AuffNr, ZrNr and PreisNr are returned as stored. Dates, times, flags, free
 * text and user fields go through ExportHelper before being returned as objects.
 */
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.Export.Csv;
    using Jalbeno.DataClasses.Dispo;

    public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>
    {
        /// <summary>
        /// Each call builds a new array. The entries are listed in the order written here, and each
        /// one pairs a header name with its selector.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataAuff, object>>[] InitializeFunctions()
        {
            // Date, StartWebPublishingOn, StartSalePublishingOn and LastModifiedOn all go through
            // GetInvariantLongDate. The flag columns go through ConvertBoolToString, and
            // AlternativeTitle and ChangeNote go through ConvertLineBreaks, so a selector's result
            // comes from the helper rather than straight from the raw field.
            return new [] {
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityId", x => x.AuffNr),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityCategoryId", x => x.AuffTNr),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("StageId", x => x.ZrNr),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("ProductionId", x => x.Snr),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("Date", x => ExportHelper.GetInvariantLongDate(x.Datum)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("StartTime", x => ExportHelper.GetTime(x.Start)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("EndTime", x => ExportHelper.GetTime(x.End)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("PrintStartTime", x => ExportHelper.ConvertBoolToString(x.VonZeitDrucken)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("PrintEndTime", x => ExportHelper.ConvertBoolToString(x.BisZeitDrucken)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("AlternativeTitle", x => ExportHelper.ConvertLineBreaks(x.BemerkungOnly)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("PlanningStateId", x => x.StatusID),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("PriceGroupId", x => x.PreisNr),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInWeb", x => ExportHelper.ConvertBoolToString(x.PublishWeb)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("StartWebPublishingOn", x => ExportHelper.GetInvariantLongDate(x.StartWeb)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInSale", x => ExportHelper.ConvertBoolToString(x.PublishVK)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("StartSalePublishingOn", x => ExportHelper.GetInvariantLongDate(x.StartVK)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("SaleStateId", x => ExportHelper.GetStringValue(x.SaleStateId)),
    		        Tuple.Create<string, Func<ts_DataAuff, object>>("ExternalActivityId", x => ExportHelper.GetStringValue(x.ExterneSpielplanID)),
                    Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedOn", x => ExportHelper.GetInvariantLongDate(x.LastModified)),
                    Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedBy", x => ExportHelper.GetUserName(x.UserModified)),
                    Tuple.Create<string, Func<ts_DataAuff, object>>("ChangeNote", x =>
                        {
                            // AuffDetails can be null. In that case ChangeNote falls back to an
                            // empty string instead of reading PublicChangeNote; without this check
                            // the selector would throw a NullReferenceException for any record
                            // that has no details.
                            var data = x.AuffDetails;
                            return data == null ? string.Empty : ExportHelper.ConvertLineBreaks(data.PublicChangeNote);
                         })
    	            };
        }
    }
}
