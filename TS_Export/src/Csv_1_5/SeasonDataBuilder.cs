/*
 * Provides the value readers for season records in the CSV export, with one function per field
 * paired with the name it is listed under. The season number is passed through unchanged and the
 * name has its line breaks converted. The start, end and last-modified dates all share the
 * GetInvariantLongDate formatting.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Transfers the data for the season table during the csv export.
    /// </summary>
    public class SeasonDataBuilder : CsvDataBuilder<ts_DataSpielzeit>
    {
        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>
        /// Returns the functions for the properties.
        /// </returns>
        protected override Tuple<string, Func<ts_DataSpielzeit, object>>[] InitializeFunctions()
        {
            Func<ts_DataSpielzeit, object> seasonId = (season) => season.SpzNr;
            // Line-break conversion is applied only to the name; the number and the dates are not
            // touched by it.
            Func<ts_DataSpielzeit, object> seasonName = (season) => season.Name.ConvertLineBreaks();
            Func<ts_DataSpielzeit, object> seasonBegin = (season) => season.Start.GetInvariantLongDate();
            Func<ts_DataSpielzeit, object> seasonEnd = (season) => season.Ende.GetInvariantLongDate();
            Func<ts_DataSpielzeit, object> lastModifiedOn = (season) => season.LastModified.GetInvariantLongDate();
            Func<ts_DataSpielzeit, object> lastModifiedBy = (season) => season.UserModified.GetUserName();

            // The property Ende is listed under the name End and Start under Start. Reordering
            // these entries changes the order in which they are returned to the caller.
            return new[]
                       {
                           new Tuple<string, Func<ts_DataSpielzeit, object>>("SeasonId", seasonId),
                           new Tuple<string, Func<ts_DataSpielzeit, object>>("Name", seasonName),
                           new Tuple<string, Func<ts_DataSpielzeit, object>>("Start", seasonBegin),
                           new Tuple<string, Func<ts_DataSpielzeit, object>>("End", seasonEnd),
                           new Tuple<string, Func<ts_DataSpielzeit, object>>("LastModifiedOn", lastModifiedOn),
                           new Tuple<string, Func<ts_DataSpielzeit, object>>("LastModifiedBy", lastModifiedBy),
                       };
        }
    }
}
