/*
 * Turns each ts_DataAuff record into one activity row by pairing a CSV column header with a
 * function that reads that value from the record. The class adds no state or logic of its own;
 * everything it contributes comes from its InitializeFunctions override inherited from
 * CsvDataBuilder<ts_DataAuff>.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    /// <summary>
    /// Holds no fields, so nothing is shared between calls; each column's value depends only on the
    /// record passed to its lambda.
    /// </summary>
    public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>
    {
        #region Implementation of CsvDataBuilder<ts_DataAuff>

        /// <summary>
        /// Builds a new array on every call, and each tuple holds the header text first and the
        /// value reader second. Identifier columns hand back the raw property boxed as object.
        /// Dates, times, flags, free text, state and external ids, and the modifying user first
        /// pass through extension helpers.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataAuff, object>>[] InitializeFunctions()
        {
            // There are twenty entries, listed in this fixed order. Editing a header string
            // renames only the column, because the lambda next to it still reads the same
            // property.
            return new[]
                       {
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("ActivityId", data => data.AuffNr),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("ActivityCategoryId", data => data.AuffTNr),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("StageId", data => data.ZrNr),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("ProductionId", data => data.Snr),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("Date", data => data.Datum.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("StartTime", data => data.Start.GetTime()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("EndTime", data => data.End.GetTime()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("PrintStartTime", data => data.VonZeitDrucken.ConvertBoolToString()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("PrintEndTime", data => data.BisZeitDrucken.ConvertBoolToString()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("AlternativeTitle", data => data.BemerkungOnly.ConvertLineBreaks()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("PlanningStateId", data => data.StatusID),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("PriceGroupId", data => data.PreisNr),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("PublishInWeb", data => data.PublishWeb.ConvertBoolToString()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("StartWebPublishingOn", data => data.StartWeb.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("PublishInSale", data => data.PublishVK.ConvertBoolToString()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("StartSalePublishingOn", data => data.StartVK.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("SaleStateId", data => data.SaleStateId.GetStringValue()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("ExternalActivityId", data => data.ExterneSpielplanID.GetStringValue()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataAuff, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
                       };
        }

        #endregion
    }
}
