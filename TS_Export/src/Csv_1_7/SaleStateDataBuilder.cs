/*
 * Defines the CSV columns for sale state records by pairing each column name with a function that
 * reads its value from one ts_DataVKStatus, and hands this table to the CsvDataBuilder base class
 * through InitializeFunctions.
 */
using System;

using Jalbeno.DataClasses;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_7
{
	public class SaleStateDataBuilder : Core.Export.CsvDataBuilder<ts_DataVKStatus>
	{
		protected override Tuple<string, Func<ts_DataVKStatus, object>>[] InitializeFunctions()
		{
			// The three name columns pass through ConvertLineBreaks, and the last two format the
			// modification date and user with the same ExportHelper calls that the other builders
			// use.
			return new[]
			       	{
			       		new Tuple<string,Func<ts_DataVKStatus, object>>("SaleStateId", (saleState) => saleState.VkStatusNr), 
			       		new Tuple<string,Func<ts_DataVKStatus, object>>("ShortName", (saleState) => Export.Csv.ExportHelper.ConvertLineBreaks(saleState.VKStatusKurz)), 
			       		new Tuple<string,Func<ts_DataVKStatus, object>>("Name", (saleState) => Export.Csv.ExportHelper.ConvertLineBreaks(saleState.VKStatusBez)), 
			       		new Tuple<string,Func<ts_DataVKStatus, object>>("InvariantName", (saleState) => Export.Csv.ExportHelper.ConvertLineBreaks(saleState.VKStatusBez_en)), 
			       		new Tuple<string,Func<ts_DataVKStatus, object>>("LastModifiedOn", (data) => Export.Csv.ExportHelper.GetInvariantLongDate(data.LastModified)), 
			       		new Tuple<string,Func<ts_DataVKStatus, object>>("LastModifiedBy", (data) => Export.Csv.ExportHelper.GetUserName(data.UserModified)), 
			       	};
		}
	}
}
