/*
 * Supplies the export columns for activity-category records as an ordered array of pairs, each
 * joining a column header with a function that reads that column's value from one ts_DataAuffTyp
 * record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
	{
	public class ActivityCategoryDataBuilder :
		CsvDataBuilder<ts_DataAuffTyp>
		{
		protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
			{
			// Type is read from CategoryID. Name and PublishName pass through
			// ExportHelper.ConvertLineBreaks, while the id is returned unchanged.
			return new Tuple<string, Func<ts_DataAuffTyp, object>>[]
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
