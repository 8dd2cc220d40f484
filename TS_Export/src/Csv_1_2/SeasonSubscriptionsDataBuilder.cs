/*
 * Defines the CSV export columns for ts_DataAboSpz records by pairing each column name with a
 * function that reads that column's value from one record.
 */
#region Using Directives

using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

#endregion

namespace Jalbeno.Export.Csv_1_2 {
	public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz> {

		protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions() {

			// AboNr, ZuAbo and SpzNr are returned as they stand. Bez and LongName pass through
			// ExportHelper.ConvertLineBreaks, the modification date through GetInvariantLongDate
			// and the user through GetUserName.
			return new[] {
				new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonSubscriptionId", (data) => data.AboNr),
				new Tuple<string, Func<ts_DataAboSpz, object>>("SubscriptionId", (data) => data.ZuAbo),
				new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonId", (data) => data.SpzNr),
				new Tuple<string, Func<ts_DataAboSpz, object>>("ShortName", (data) => ExportHelper.ConvertLineBreaks(data.Bez)),
				new Tuple<string, Func<ts_DataAboSpz, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.LongName)),
				new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)),
			};
		}
	}
}
