/*
 * Defines the CSV export columns for ts_DataAuffTyp records, pairing each column name with a
 * function that reads that column's value from one record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
	public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
	{
		protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
		{
			// Each lambda is cast to Func<ts_DataAuffTyp, object> because a lambda has no type of
			// its own. Without the cast, Tuple.Create could not infer the tuple type that this
			// method returns.
			return new[]
			{
				Tuple.Create("ActivityCategoryId", (Func<ts_DataAuffTyp, object>) ((activityCategory) => activityCategory.AuffTNr)),
				Tuple.Create("Type", (Func<ts_DataAuffTyp, object>) ((activityCategory) => activityCategory.CategoryID)),
				Tuple.Create("Name", (Func<ts_DataAuffTyp, object>) ((activityCategory) => ExportHelper.ConvertLineBreaks(activityCategory.Name))),
				Tuple.Create("PublishName", (Func<ts_DataAuffTyp, object>) ((activityCategory) => ExportHelper.ConvertLineBreaks(activityCategory.PrintName))),
				Tuple.Create("LastModifiedOn", (Func<ts_DataAuffTyp, object>) ((data) => ExportHelper.GetInvariantLongDate(data.LastModified))),
				Tuple.Create("LastModifiedBy", (Func<ts_DataAuffTyp, object>) ((data) => ExportHelper.GetUserName(data.UserModified))),
			};
		}
	}
}
