namespace Jalbeno.Export.Csv_1_2
{
	using System;

	using Jalbeno.DataClasses.Dispo;

	using Jalbeno.Export.Csv;

	using Jalbeno.Core.Export;

	/// <summary>
	/// Class, which builds the CSV export data for activity categories
	/// </summary>
	public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
	{
		/// <summary>
		/// Initializes an array of all supported export functions
		/// </summary>
		/// <returns>
		/// All supported export functions
		/// </returns>
		protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
		{
			// ActivityCategoryId uses the same header as the ActivityCategoryId column in the
			// activity export, so those two files can be linked on it. Type exports CategoryID as
			// it stands. Name and PublishName both go through ConvertLineBreaks, so embedded
			// breaks stay within one CSV row.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
					"ActivityCategoryId",
					activityCategory => activityCategory.AuffTNr),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
					"Type",
					activityCategory => activityCategory.CategoryID),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
					"Name",
					activityCategory => activityCategory.Name.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
					"PublishName",
					activityCategory => activityCategory.PrintName.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
					"LastModifiedOn",
					data => data.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>(
					"LastModifiedBy",
					data => data.UserModified.GetUserName())
			};
		}
	}
}
