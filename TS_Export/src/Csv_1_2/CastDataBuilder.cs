/*
 * Defines the Csv_1_2 export columns for ts_DataBesetzung records: activity, role and person
 * numbers, plus the last-modified date and user.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_2
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
    {
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            return new[]
				{
					new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", (data) => data.AuffNr),
                    new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", (data) => data.RolleId),
					new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", (data) => data.PersNr),
					new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
				};
        }
    }
}
