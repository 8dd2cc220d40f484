/*
 * Defines the columns of the activity CSV output for the 1.6 format. The override hands the
 * CsvDataBuilder base one pair per column: the header text and a function that reads and formats
 * that value from a single ts_DataAuff record. It uses the same shared formatting helpers as the
 * sibling builders, so dates, times, flags and text come out in the same form across all exported
 * tables.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    /// <summary>
    /// Builder für die Erstellung der Csv-Ausgabe der Aktivitäten
    /// </summary>
    public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>
    {
        /// <summary>
        /// Initialisiert die Spalten und die Funktionen für die Aufbereitung der Ausgabe der Aktivitäten
        /// </summary>
        /// <returns>Alle Spalten der Aktivitäten</returns>
        protected override Tuple<string, Func<ts_DataAuff, object>>[] InitializeFunctions()
        {
            // ID fields such as AuffNr, ZrNr or PreisNr are returned as they are and boxed to
            // object. Dates go through GetInvariantLongDate, StartTime and EndTime through
            // GetTime, flags through ConvertBoolToString, free text through ConvertLineBreaks, and
            // SaleStateId and ExterneSpielplanID through GetStringValue. ChangeNote is the only
            // column that checks for null: when AuffDetails is missing it writes an empty string
            // instead of reading PublicChangeNote. For example, an activity without details still
            // gets a row, with an empty last field.
            return new Tuple<string, Func<ts_DataAuff, object>>[]
            {
                Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityId", (data) => data.AuffNr),
                Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityCategoryId", (data) => data.AuffTNr),
                Tuple.Create<string, Func<ts_DataAuff, object>>("StageId", (data) => data.ZrNr),
                Tuple.Create<string, Func<ts_DataAuff, object>>("ProductionId", (data) => data.Snr),
                Tuple.Create<string, Func<ts_DataAuff, object>>("Date", (data) => data.Datum.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("StartTime", (data) => data.Start.GetTime()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("EndTime", (data) => data.End.GetTime()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("PrintStartTime", (data) => data.VonZeitDrucken.ConvertBoolToString()),  
                Tuple.Create<string, Func<ts_DataAuff, object>>("PrintEndTime", (data) => data.BisZeitDrucken.ConvertBoolToString()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("AlternativeTitle", (data) => data.BemerkungOnly.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("PlanningStateId", (data) => data.StatusID),
                Tuple.Create<string, Func<ts_DataAuff, object>>("PriceGroupId", (data) => data.PreisNr), 
                Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInWeb", (data) => data.PublishWeb.ConvertBoolToString()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("StartWebPublishingOn", (data) => data.StartWeb.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInSale", (data) => data.PublishVK.ConvertBoolToString()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("StartSalePublishingOn",  (data) => data.StartVK.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("SaleStateId", (data) => data.SaleStateId.GetStringValue()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("ExternalActivityId", (data) => data.ExterneSpielplanID.GetStringValue()),               
                Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedOn", (data) => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedBy", (data) => data.UserModified.GetUserName()),
                Tuple.Create<string, Func<ts_DataAuff, object>>("ChangeNote", (data) => data.AuffDetails == null ? string.Empty : data.AuffDetails.PublicChangeNote.ConvertLineBreaks())
             };
        }
    }
}
