/*
 * Defines the CSV columns for subscriptions as name and selector pairs over ts_DataAbo, which
 * InitializeFunctions returns for the base builder.
 */
namespace Jalbeno.Export.Csv_1_4
{
	using System;
	using Jalbeno.Core.Export;
	using Jalbeno.Export.Csv;
	using Jalbeno.DataClasses.Dispo;

	public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo>
	{
		protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions()
		{
			// Name is exported as ShortName and LongName as Name, both through ConvertLineBreaks,
			// and ZuAbo becomes SubscriptionId.
			var items = new []
			{
				new Tuple<string, Func<ts_DataAbo, Object>>(
					"SubscriptionId", data => data.ZuAbo),

				new Tuple<string, Func<ts_DataAbo, Object>>(
					"ShortName", data => ExportHelper.ConvertLineBreaks(data.Name)),
				
				new Tuple<string, Func<ts_DataAbo, Object>>(
					"Name", data => ExportHelper.ConvertLineBreaks(data.LongName)),

				new Tuple<string, Func<ts_DataAbo, Object>>(
					"LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),

				new Tuple<string, Func<ts_DataAbo, Object>>(
					"LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
			return items;
		}
	}
}
