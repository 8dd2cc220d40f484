/*
 * Defines the CSV columns for season subscriptions. Each column name is paired with a function
 * that reads one ts_DataAboSpz field, and InitializeFunctions hands these pairs to the base
 * builder.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.Export.Csv;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_4
{
	public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz>
	{
		protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions()
		{
			// ZuAbo is exported as SubscriptionId, the column name SubscriptionsDataBuilder also
			// uses for ts_DataAbo.ZuAbo, and SpzNr is exported as SeasonId as in the season
			// export; Bez becomes ShortName and LongName becomes Name, both through
			// ConvertLineBreaks.
			var items = new []
			{
				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"SeasonSubscriptionId", data => data.AboNr),

				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"SubscriptionId", data => data.ZuAbo),

				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"SeasonId", data => data.SpzNr),

				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"ShortName", data => ExportHelper.ConvertLineBreaks(data.Bez)),

				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"Name", data => ExportHelper.ConvertLineBreaks(data.LongName)),


				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),

				new Tuple<string, Func<ts_DataAboSpz, Object>>(
					"LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
			return items;
		}
	}
}
