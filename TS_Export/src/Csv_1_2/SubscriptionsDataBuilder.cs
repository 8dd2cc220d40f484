/*
 * Defines the CSV export columns for ts_DataAbo records as pairs of a column name and a function
 * that reads the value from one record.
 */
#region Using Directives

using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

#endregion

namespace Jalbeno.Export.Csv_1_2 {
	public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo> {

		protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions() {

			// ShortName is read from Name and Name from LongName; both pass through
			// ExportHelper.ConvertLineBreaks.
			return new[] {
				new Tuple<string, Func<ts_DataAbo, object>>("SubscriptionId", (data) => data.ZuAbo),
				new Tuple<string, Func<ts_DataAbo, object>>("ShortName", (data) => ExportHelper.ConvertLineBreaks(data.Name)),
				new Tuple<string, Func<ts_DataAbo, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.LongName)),
				new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataAbo, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)),
			};
		}
	}
}
