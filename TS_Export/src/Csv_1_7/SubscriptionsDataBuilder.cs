/*
 * Maps each ts_DataAbo subscription to CSV columns by returning name and selector pairs from
 * InitializeFunctions for the CsvDataBuilder base class.
 */
using System;

using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_7
{
	public class SubscriptionsDataBuilder : Core.Export.CsvDataBuilder<ts_DataAbo>
	{
		protected override Tuple<string, Func<ts_DataAbo, object>>[] InitializeFunctions()
		{
			// The ShortName column is filled from the Name property and the Name column from
			// LongName. SubscriptionId reads ZuAbo.
			return new[]
			       	{
			       		new Tuple<string,Func<ts_DataAbo, object>>("SubscriptionId", (data) => data.ZuAbo), 
			       		new Tuple<string,Func<ts_DataAbo, object>>("ShortName", (data) => ExportHelper.ConvertLineBreaks(data.Name)), 
			       		new Tuple<string,Func<ts_DataAbo, object>>("Name", (data) => ExportHelper.ConvertLineBreaks(data.LongName)), 
			       		new Tuple<string,Func<ts_DataAbo, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)), 
			       		new Tuple<string,Func<ts_DataAbo, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified)), 
			       	};
		}
	}
}
