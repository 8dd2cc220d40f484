/*
 * Maps each ts_DataSpielzeit season to CSV columns by returning name and value-selector pairs from
 * InitializeFunctions for the CsvDataBuilder base class.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_7
{
	public class SeasonDataBuilder : Core.Export.CsvDataBuilder<ts_DataSpielzeit>
	{
		protected override Tuple<string, Func<ts_DataSpielzeit, object>>[] InitializeFunctions()
		{
			// SeasonId comes from SpzNr, the same field that SeasonSubscriptionsDataBuilder
			// exports as its SeasonId. Start and End are formatted with GetInvariantLongDate, like
			// the modification stamp.
			return new[]
			       	{
			       		new Tuple<string,Func<ts_DataSpielzeit, object>>("SeasonId", (season) => season.SpzNr), 
			       		new Tuple<string,Func<ts_DataSpielzeit, object>>("Name", (season) => ExportHelper.ConvertLineBreaks(season.Name)), 
			       		new Tuple<string,Func<ts_DataSpielzeit, object>>("Start", (season) => ExportHelper.GetInvariantLongDate(season.Start)), 
			       		new Tuple<string,Func<ts_DataSpielzeit, object>>("End", (season) => ExportHelper.GetInvariantLongDate(season.Ende)), 
			       		new Tuple<string,Func<ts_DataSpielzeit, object>>("LastModifiedOn", (production) => ExportHelper.GetInvariantLongDate(production.LastModified)), 
			       		new Tuple<string,Func<ts_DataSpielzeit, object>>("LastModifiedBy", (production) => ExportHelper.GetUserName(production.UserModified)), 
			       	};
		}
	}
}
