/*
 * Builds CSV columns for ts_DataAboSpz records by returning name and selector pairs to the
 * CsvDataBuilder base class. The types are written fully qualified with System because the file
 * has no using System directive.
 */
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_7
{
	public class SeasonSubscriptionsDataBuilder : Core.Export.CsvDataBuilder<ts_DataAboSpz>
	{
		protected override System.Tuple<string, System.Func<ts_DataAboSpz, object>>[] InitializeFunctions()
		{
			// SubscriptionId reads ZuAbo, the same field that SubscriptionsDataBuilder exports as
			// SubscriptionId, and SeasonId reads SpzNr, as SeasonDataBuilder does. ShortName is
			// taken from Bez and Name from LongName.
			return new[]
			       	{
			       		new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("SeasonSubscriptionId", (data) => data.AboNr), 
			       		new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("SubscriptionId", (data) => data.ZuAbo), 
			       		new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("SeasonId", (data) => data.SpzNr), 
			       		new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("ShortName", (data) => ExportHelper.ConvertLineBreaks(data.Bez)), 
						new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.LongName)), 
			       		new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)), 
			       		new System.Tuple<string,System.Func<ts_DataAboSpz, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)), 
			       	};
		}
	}
}
