/*
 * Provides the value readers for season subscription records in the CSV export. Each record yields
 * three identifiers (AboNr, ZuAbo and SpzNr), a short and a long name with converted line breaks,
 * and the modification date and user. Each value is paired with the name it is listed under.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Transfers the data for the season subscriptions table during the csv export.
    /// </summary>
    public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz>
    {
        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>
        /// Returns the functions for the properties.
        /// </returns>
        protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions()
        {
            // AboNr is emitted as SeasonSubscriptionId, while ZuAbo is emitted as SubscriptionId,
            // the same property that SubscriptionsDataBuilder emits under that name.
            Func<ts_DataAboSpz, object> seasonSubscriptionId = (data) => data.AboNr;
            Func<ts_DataAboSpz, object> subscriptionId = (data) => data.ZuAbo;
            Func<ts_DataAboSpz, object> seasonId = (data) => data.SpzNr;
            // Bez becomes ShortName and LongName becomes Name, and both go through
            // ConvertLineBreaks.
            Func<ts_DataAboSpz, object> shortName = (data) => data.Bez.ConvertLineBreaks();
            Func<ts_DataAboSpz, object> name = (data) => data.LongName.ConvertLineBreaks();
            Func<ts_DataAboSpz, object> lastModifiedOn = (data) => data.LastModified.GetInvariantLongDate();
            Func<ts_DataAboSpz, object> lastModifiedBy = (data) => data.UserModified.GetUserName();

            return new[]
                       {
                           new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonSubscriptionId", seasonSubscriptionId),
                           new Tuple<string, Func<ts_DataAboSpz, object>>("SubscriptionId", subscriptionId),
                           new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonId", seasonId),
                           new Tuple<string, Func<ts_DataAboSpz, object>>("ShortName", shortName),
                           new Tuple<string, Func<ts_DataAboSpz, object>>("Name", name),
                           new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedOn", lastModifiedOn),
                           new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedBy", lastModifiedBy),
                       };
        }
    }
}
