// SeasonDataBuilder of CSV export 1.0, taken over from the one of 1.4; CSV export 1.1, 1.2, 1.3 use it too.
namespace Jalbeno.Export.Csv_1_0
{
	using System;
	using Jalbeno.Core.Export;
	using Jalbeno.Export.Csv;
	using Jalbeno.DataClasses.Dispo;

	public class SeasonDataBuilder : CsvDataBuilder<ts_DataSpielzeit>
	{
		protected override Tuple<string, Func<ts_DataSpielzeit, object>>[] InitializeFunctions()
		{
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
