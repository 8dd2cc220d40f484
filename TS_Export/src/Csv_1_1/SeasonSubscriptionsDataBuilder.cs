namespace Jalbeno.Export.Csv_1_1
{
	using System;

	using Jalbeno.DataClasses.Dispo;

	using Jalbeno.Export.Csv;

	using Jalbeno.Core.Export;

	/// <summary>
	/// Class, which builds the CSV export data for season subscriptions
	/// </summary>
	public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz>
	{
		/// <summary>
		/// Initializes an array of all supported export functions
		/// </summary>
		/// <returns>
		/// All supported export functions
		/// </returns>
		protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions()
		{
			// Each tuple pairs a fixed CSV header with a reader for one record field, and the
			// array order is the column order. SeasonSubscriptionId and SubscriptionId match the
			// headers other builders use, so renaming them would break joins between exported
			// files.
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
