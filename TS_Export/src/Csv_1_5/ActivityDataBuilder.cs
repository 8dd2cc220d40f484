/*
 * Builds the CSV columns for ts_DataAuff records. It pairs 21 column names with functions that
 * read each value from one record. Most values are formatted through ExportHelper: the dates use
 * GetInvariantLongDate, the times use GetTime, the flags use ConvertBoolToString and the free text
 * uses ConvertLineBreaks. Plain ids such as AuffNr, ZrNr, Snr, StatusID and PreisNr are returned
 * unchanged.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_5
{
	/// <summary>
	/// Version 1.5 (implementation of activity categories and stages)
	/// </summary>
	public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>
	{
		/// <summary>
		/// The first item of each tuple is the column name and the second item reads that column's
		/// value, so the name can be changed without changing which property is read.
		/// </summary>
		protected override Tuple<string, Func<ts_DataAuff, object>>[] InitializeFunctions()
		{
			// SaleStateId and ExternalActivityId (from ExterneSpielplanID) go through
			// GetStringValue<int> rather than being returned directly. ChangeNote tests
			// AuffDetails for null first: a record without details gives an empty string instead
			// of throwing when PublicChangeNote is read.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityId", data => data.AuffNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityCategoryId", data => data.AuffTNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>("StageId", data => data.ZrNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>("ProductionId", data => data.Snr),
				Tuple.Create<string, Func<ts_DataAuff, object>>("Date", data => ExportHelper.GetInvariantLongDate(data.Datum)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("StartTime", data => ExportHelper.GetTime(data.Start)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("EndTime", data => ExportHelper.GetTime(data.End)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("PrintStartTime", data => ExportHelper.ConvertBoolToString(data.VonZeitDrucken)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("PrintEndTime", data => ExportHelper.ConvertBoolToString(data.BisZeitDrucken)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("AlternativeTitle", data => ExportHelper.ConvertLineBreaks(data.BemerkungOnly)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("PlanningStateId", data => data.StatusID),
				Tuple.Create<string, Func<ts_DataAuff, object>>("PriceGroupId", data => data.PreisNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInWeb", data => ExportHelper.ConvertBoolToString(data.PublishWeb)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("StartWebPublishingOn", data => ExportHelper.GetInvariantLongDate(data.StartWeb)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInSale", data => ExportHelper.ConvertBoolToString(data.PublishVK)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("StartSalePublishingOn", data => ExportHelper.GetInvariantLongDate(data.StartVK)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("SaleStateId", data => ExportHelper.GetStringValue<int>(data.SaleStateId)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("ExternalActivityId", data => ExportHelper.GetStringValue<int>(data.ExterneSpielplanID)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
				Tuple.Create<string, Func<ts_DataAuff, object>>("ChangeNote", data => data.AuffDetails == null ? string.Empty : ExportHelper.ConvertLineBreaks(data.AuffDetails.PublicChangeNote))
			};
		}
	}
}
