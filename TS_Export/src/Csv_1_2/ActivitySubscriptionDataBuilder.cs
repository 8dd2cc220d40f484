namespace Jalbeno.Export.Csv_1_2
{
	using System;

	using Jalbeno.DataClasses.Dispo;

	using Jalbeno.Export.Csv;

	using Jalbeno.Core.Export;

	/// <summary>
	/// Class, which builds the CSV export data for activity season subscriptions
	/// </summary>
	public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
	{
		/// <summary>
		/// Initializes an array of all supported export functions
		/// </summary>
		/// <returns>
		/// All supported export functions
		/// </returns>
		protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
		{
			// Each row links one activity to one season subscription. ActivityId and
			// SeasonSubscriptionId use the same headers as the activity and season subscription
			// exports, so this file joins the two. Reordering the entries changes the column order
			// in the output.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
					"ActivityId",
					data => data.AuffNr),
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
					"SeasonSubscriptionId",
					data => data.AboNr),
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
					"LastModifiedOn",
					data => data.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
					"LastModifiedBy",
					data => data.UserModified.GetUserName())
			};
		}
	}
}
