using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using System;

namespace Jalbeno.Export.Csv_1_6
{
    /// <summary>
    /// Builder für die Erstellung der Csv-Ausgabe der Aktivitätstypen
    /// </summary>
    public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
    {
        /// <summary>
        /// Initialisiert die Spalten und die Funktionen für die Aufbereitung der Ausgabe der Aktivitätstypen
        /// </summary>
        /// <returns>Alle Spalten der Aktivitätstypen</returns>
        protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
        {
            // The order of this array sets the column order of the output, and each first element
            // becomes the column header.
            return new Tuple<string, Func<ts_DataAuffTyp, object>>[]
            {
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("ActivityCategoryId", (activityCategory) => activityCategory.AuffTNr),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("Type", (activityCategory) => activityCategory.CategoryID),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("Name", (activityCategory) => activityCategory.Name.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("PublishName", (activityCategory) => activityCategory.PrintName.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("LastModifiedOn", (data) => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("LastModifiedBy", (data) => data.UserModified.GetUserName())
            };
        }
    }
}
