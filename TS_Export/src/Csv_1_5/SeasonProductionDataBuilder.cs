/*
 * Provides the value readers for records that link a season to a production, for the CSV export.
 * Each record yields the two identifiers of the link plus its modification date and user. Each
 * value is paired with its name, in the order of the returned array.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Transfers the production data for the season table during the csv export.
    /// </summary>
    public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit>
    {
        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>
        /// Returns the content for the properties.
        /// </returns>
        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions()
        {
            // The two identifiers are returned as stored, and no line-break conversion applies to
            // them.
            Func<ts_DataStueckeSpielzeit, object> seasonId = (data) => data.SeasonId;
            Func<ts_DataStueckeSpielzeit, object> productionId = (data) => data.ProductionId;
            Func<ts_DataStueckeSpielzeit, object> lastModifiedOn = (production) => production.LastModified.GetInvariantLongDate();
            Func<ts_DataStueckeSpielzeit, object> lastModifiedBy = (production) => production.UserModified.GetUserName();

            // This record has no name field, so only four entries are returned, against six or
            // more in the other builders.
            return new[]
                       {
                           new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("SeasonId", seasonId),
                           new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("ProductionId", productionId),
                           new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedOn", lastModifiedOn),
                           new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedBy", lastModifiedBy),
                       };
        }
    }
}
