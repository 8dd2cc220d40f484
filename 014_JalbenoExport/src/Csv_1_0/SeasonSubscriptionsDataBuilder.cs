// SeasonSubscriptionsDataBuilder of CSV export 1.0, taken over from the one of 1.1.
namespace Jalbeno.Export.Csv_1_0
{
	using System;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.Export.Csv;
	using Jalbeno.Core.Export;

	public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz>
	{
		protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions()
		{
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"SeasonSubscriptionId",
					seasonSubs => seasonSubs.AboNr),
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"SubscriptionId",
					seasonSubs => seasonSubs.ZuAbo),
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"SeasonId",
					seasonSubs => seasonSubs.SpzNr),
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"ShortName",
					seasonSubs => seasonSubs.Bez.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"Name",
					seasonSubs => seasonSubs.LongName.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"LastModifiedOn",
					seasonSubs => seasonSubs.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAboSpz, object>>(
					"LastModifiedBy",
					seasonSubs => seasonSubs.UserModified.GetUserName())
			};
		}
	}
}
