// SubscriptionsDataBuilder of CSV export 1.0, taken over from the one of 1.1.
namespace Jalbeno.Export.Csv_1_0
{
	using System;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.Export.Csv;
	using Jalbeno.Core.Export;

	public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo>
	{
		protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions()
		{
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAbo, object>>(
					"SubscriptionId",
					subs => subs.ZuAbo),
				Tuple.Create<string, Func<ts_DataAbo, object>>(
					"ShortName",
					subs => subs.Name.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAbo, object>>(
					"Name",
					subs => subs.LongName.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAbo, object>>(
					"LastModifiedOn",
					subs => subs.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAbo, object>>(
					"LastModifiedBy",
					subs => subs.UserModified.GetUserName())
			};
		}
	}
}
