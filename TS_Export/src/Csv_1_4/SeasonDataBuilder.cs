/*
 * Defines the CSV columns for season records. Each entry pairs a column name with a function that
 * reads one value from a ts_DataSpielzeit, and InitializeFunctions hands these pairs to the base
 * builder.
 */
namespace Jalbeno.Export.Csv_1_4
{
	using System;
	using Jalbeno.Core.Export;
	using Jalbeno.Export.Csv;
	using Jalbeno.DataClasses.Dispo;

	public class SeasonDataBuilder : CsvDataBuilder<ts_DataSpielzeit>
	{
		protected override Tuple<string, Func<ts_DataSpielzeit, object>>[] InitializeFunctions()
		{
			// Name goes through ConvertLineBreaks, and Start, End and LastModifiedOn go through
			// GetInvariantLongDate, so those columns hold ExportHelper's output rather than the
			// raw fields.
			var items = new []
			{
				new Tuple<string, Func<ts_DataSpielzeit, Object>>(
					"SeasonId", season => season.SpzNr),

				new Tuple<string, Func<ts_DataSpielzeit, Object>>(
					"Name", season => ExportHelper.ConvertLineBreaks(season.Name)),

				new Tuple<string, Func<ts_DataSpielzeit, Object>>(
					"Start", season => ExportHelper.GetInvariantLongDate(season.Start)),

				new Tuple<string, Func<ts_DataSpielzeit, Object>>(
					"End", season => ExportHelper.GetInvariantLongDate(season.Ende)),
				
				new Tuple<string, Func<ts_DataSpielzeit, Object>>(
					"LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),

				new Tuple<string, Func<ts_DataSpielzeit, Object>>(
					"LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
			};
			return items;
		}
	}
}
