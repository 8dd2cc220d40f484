/*
 * Defines the CSV columns for activity categories, pairing each column name with a function over
 * ts_DataAuffTyp, which InitializeFunctions returns for the base builder.
 */
namespace Jalbeno.Export.Csv_1_7
{
	using System;
	using Jalbeno.Core.Export;
	using Jalbeno.Export.Csv;
	using Jalbeno.DataClasses.Dispo;
	
	public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
	{
		protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
		{
			// Tuple.Create with explicit type arguments yields the same Tuple type as the
			// constructor calls in the other builders. CategoryID is exported as Type and
			// PrintName as PublishName.
			var items = new []
			{
				Tuple.Create<string, Func<ts_DataAuffTyp, Object>>(
					"ActivityCategoryId", activityCategory => activityCategory.AuffTNr),

				Tuple.Create<string, Func<ts_DataAuffTyp, Object>>(
					"Type", activityCategory => activityCategory.CategoryID),

				Tuple.Create<string, Func<ts_DataAuffTyp, Object>>(
					"Name", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.Name)),

				Tuple.Create<string, Func<ts_DataAuffTyp, Object>>(
					"PublishName", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.PrintName)),
				
				Tuple.Create<string, Func<ts_DataAuffTyp, Object>>(
					"LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),

				Tuple.Create<string, Func<ts_DataAuffTyp, Object>>(
					"LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
			return items;
		}
	}
}
