using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    /// <summary>
    /// Builder für die Erstellung der Csv-Ausgabe der Aktivitätsabos
    /// </summary>
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
    {
        /// <summary>
        /// Initialisiert die Spalten und die Funktionen für die Aufbereitung der Ausgabe der Aktivitätsabos
        /// </summary>
        /// <returns>Alle Spalten der Aktivitätsabos</returns>
        protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
            // One row links one activity to one season subscription, and an activity in several
            // subscriptions produces several rows.
            return new Tuple<string, Func<ts_DataAbo_Auff, object>>[]
            {
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("ActivityId", (data) => data.AuffNr),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", (data) => data.AboNr), 
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedOn", (data) => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedBy", (data) => data.UserModified.GetUserName())
            };
        }
    }
}
