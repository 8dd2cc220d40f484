/*
 * Builds the CSV columns for ts_DataAuffTyp records. It pairs six column names with functions that
 * read each value from one record, and the CsvDataBuilder base class takes this array from the
 * override.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_5
{
	/// <summary>
	/// Version 1.5 (implementation of activity categories)
	/// </summary>
	public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
	{
		protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
		{
			// Name and PublishName come from Name and PrintName and pass through
			// ExportHelper.ConvertLineBreaks. ActivityCategoryId (from AuffTNr) and Type (from
			// CategoryID) are returned unchanged.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>("ActivityCategoryId", activityCategory => activityCategory.AuffTNr),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>("Type", activityCategory => activityCategory.CategoryID),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>("Name", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.Name)),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>("PublishName", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.PrintName)),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataAuffTyp, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
		}
	}
}
