/*
 * Defines the CSV columns for ts_DataAbo_Auff records, which join an activity number to a
 * subscription number, plus who last changed the link and when.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
    {
        #region Implementation of CsvDataBuilder<ts_DataAbo_Auff>

        /// <summary>
        /// Returns four header-and-reader pairs. The two numbers are passed through unconverted,
        /// while the date and user go through the same helpers the other builders use.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
            return new[]
                       {
                           System.Tuple.Create<string, System.Func<ts_DataAbo_Auff, object>>("ActivityId", data => data.AuffNr),
                           System.Tuple.Create<string, System.Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", data => data.AboNr),
                           System.Tuple.Create<string, System.Func<ts_DataAbo_Auff, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                           System.Tuple.Create<string, System.Func<ts_DataAbo_Auff, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
                       };
        }

        #endregion
    }
}
