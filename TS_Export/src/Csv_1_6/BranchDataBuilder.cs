using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    /// <summary>
    /// Builder für die Erstellung der Csv-Ausgabe der Sparten
    /// </summary>
    public class BranchDataBuilder : CsvDataBuilder<ts_DataSparte>
    {
        /// <summary>
        /// Initialisiert die Spalten und die Funktionen für die Aufbereitung der Ausgabe der Sparten
        /// </summary>
        /// <returns>Alle Spalten der Sparten</returns>
        protected override Tuple<string, Func<ts_DataSparte, object>>[] InitializeFunctions()
        {
            // The order of the columns here sets the file layout: id first, then name, then the
            // change columns.
            return new Tuple<string, Func<ts_DataSparte, object>>[]
            {
               new Tuple<string, Func<ts_DataSparte, object>>("BranchId", (data) => data.SparteID),
               new Tuple<string, Func<ts_DataSparte, object>>("Name", (data) => data.Name.ConvertLineBreaks()),
               new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedOn", (data) => data.LastModified.GetInvariantLongDate()),
               new Tuple<string, Func<ts_DataSparte, object>>("LastModifiedBy", (data) => data.UserModified.GetUserName())
            };
        }
    }
}
