namespace Jalbeno.Export.Csv_1_1
{
	using System;

	using Jalbeno.DataClasses.Dispo;

	using Jalbeno.Export.Csv;

	using Jalbeno.Core.Export;

	/// <summary>
	/// Class, which builds the CSV export data for subscriptions
	/// </summary>
	public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo>
	{
		/// <summary>
		/// Initializes an array of all supported export functions
		/// </summary>
		/// <returns>
		/// All supported export functions
		/// </returns>
		protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions()
		{
			// SubscriptionId uses the same header as the season subscription export, which lets
			// the two files be joined on it. ShortName and Name both go through ConvertLineBreaks,
			// so an embedded line break cannot split a CSV row.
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
