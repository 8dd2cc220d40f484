/*
 * Maps each ts_DataAbo_Auff record to four CSV columns. The two identifiers, AuffNr and AboNr,
 * pass through unchanged, while the modification date and user are converted through ExportHelper.
 */
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.Export.Csv;
    using Jalbeno.DataClasses.Dispo;

    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
    {
        /// <summary>
        /// The ActivityId header name is the same as the one used by the activity export.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
    	    return new []
    	    {
    		    Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("ActivityId", x => x.AuffNr),
    		    Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", x => x.AboNr),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedOn", x => ExportHelper.GetInvariantLongDate(x.LastModified)),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedBy", x => ExportHelper.GetUserName(x.UserModified))
    	    };
        }
    }
}
