/*
 * Maps activity records of type ts_DataAuff to CSV columns, as in the sibling builders for other
 * record types. The single override returns pairs of a column name and a function that reads that
 * column's value from one record. The functions return objects and are not called here.
 * Identifiers, stage, production, planning state and price group are passed through as they are.
 * Dates, times, flags and free text are turned into text first by extension helpers from the
 * referenced export namespaces.
 */
namespace Jalbeno.Export.Csv_1_2
{
	using System;

	using Jalbeno.DataClasses.Dispo;

	using Jalbeno.Export.Csv;

	using Jalbeno.Core.Export;

	/// <summary>
	/// Class, which builds the CSV export data for activities
	/// </summary>
	public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>
	{
		/// <summary>
		/// Initializes an array of all supported export functions
		/// </summary>
		/// <returns>
		/// All supported export functions
		/// </returns>
		protected override Tuple<string, Func<ts_DataAuff, object>>[] InitializeFunctions()
		{
			// Twenty columns. Dates use GetInvariantLongDate and the start and end times use
			// GetTime. The print and publish flags use ConvertBoolToString. The alternative title
			// uses ConvertLineBreaks, probably so embedded newlines do not break a CSV row.
			// SaleStateId and ExterneSpielplanID use GetStringValue, and the last modifier uses
			// GetUserName. The last two columns follow the same modified-on and modified-by
			// pattern as the other builders.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"ActivityId",
					data => data.AuffNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"ActivityCategoryId",
					data => data.AuffTNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"StageId",
					data => data.ZrNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"ProductionId",
					data => data.Snr),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"Date",
					data => data.Datum.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"StartTime",
					data => data.Start.GetTime()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"EndTime",
					data => data.End.GetTime()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"PrintStartTime",
					data => data.VonZeitDrucken.ConvertBoolToString()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"PrintEndTime",
					data => data.BisZeitDrucken.ConvertBoolToString()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"AlternativeTitle",
					data => data.BemerkungOnly.ConvertLineBreaks()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"PlanningStateId",
					data => data.StatusID),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"PriceGroupId",
					data => data.PreisNr),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"PublishInWeb",
					data => data.PublishWeb.ConvertBoolToString()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"StartWebPublishingOn",
					data => data.StartWeb.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"PublishInSale",
					data => data.PublishVK.ConvertBoolToString()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"StartSalePublishingOn",
					data => data.StartVK.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"SaleStateId",
					data => data.SaleStateId.GetStringValue()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"ExternalActivityId",
					data => data.ExterneSpielplanID.GetStringValue()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"LastModifiedOn",
					data => data.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataAuff, object>>(
					"LastModifiedBy",
					data => data.UserModified.GetUserName())
			};
		}
	}
}
