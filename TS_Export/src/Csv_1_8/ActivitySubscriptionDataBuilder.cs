/*
 * Defines the export columns that link an activity to a season subscription: the activity number,
 * the subscription number and the modification stamp of each record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
	{
	public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
		{
		protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
			{
			// The modification time goes through GetInvariantLongDate and the user through
			// GetUserName. All four builders here end with this same pair of columns.
			return new Tuple<string, Func<ts_DataAbo_Auff, object>>[]
				{
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("ActivityId", data => data.AuffNr),
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", data => data.AboNr),
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
				};
			}
		}
	}
