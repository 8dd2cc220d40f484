/*
 * Provides the value readers for subscription records in the CSV export. These are the ZuAbo
 * identifier, a short and a long name with line breaks converted, and the modification date and
 * user, each paired with the name it is listed under.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Transfers the data for the subscriptions table during the csv export.
    /// </summary>
    public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo>
    {
        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>
        /// Returns the functions for the properties.
        /// </returns>
        protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions()
        {
            // ZuAbo is also read by SeasonSubscriptionsDataBuilder, which lists it there under the
            // same SubscriptionId name.
            Func<ts_DataAbo, object> subscriptionId = (data) => data.ZuAbo;
            // The property Name is listed as ShortName and LongName as Name, so the output name
            // Name does not hold the Name property.
            Func<ts_DataAbo, object> shortName = (data) => data.Name.ConvertLineBreaks();
            Func<ts_DataAbo, object> name = (data) => data.LongName.ConvertLineBreaks();
            Func<ts_DataAbo, object> lastModifiedOn = (data) => data.LastModified.GetInvariantLongDate();
            Func<ts_DataAbo, object> lastModifiedBy = (data) => data.UserModified.GetUserName();

            return new[]
                       {
                           new Tuple<string, Func<ts_DataAbo, object>>("SubscriptionId", subscriptionId),
                           new Tuple<string, Func<ts_DataAbo, object>>("ShortName", shortName),
                           new Tuple<string, Func<ts_DataAbo, object>>("Name", name),
                           new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedOn", lastModifiedOn),
                           new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedBy", lastModifiedBy),
                       };
        }
    }
}
