/*
 * Defines the CSV columns that link seasons to productions, one row per ts_DataStueckeSpielzeit,
 * as name and selector pairs that InitializeFunctions returns for the base builder.
 */
namespace Jalbeno.Export.Csv_1_4
{
	using System;
	using Jalbeno.Core.Export;
	using Jalbeno.Export.Csv;
	using Jalbeno.DataClasses.Dispo;
	
	public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit>
	{
		protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions()
		{
			// SeasonId and ProductionId are exported as raw values; only the modification date and
			// the modifying user go through ExportHelper.
			var items = new []
			{
				new Tuple<string, Func<ts_DataStueckeSpielzeit, Object>>(
					"SeasonId", data => data.SeasonId),

				new Tuple<string, Func<ts_DataStueckeSpielzeit, Object>>(
					"ProductionId", data => data.ProductionId),

				new Tuple<string, Func<ts_DataStueckeSpielzeit, Object>>(
					"LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),

				new Tuple<string, Func<ts_DataStueckeSpielzeit, Object>>(
					"LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
			};
			return items;
		}
	}
}
