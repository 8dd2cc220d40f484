/*
 * Exports the link between seasons and productions as CSV columns for each
 * ts_DataStueckeSpielzeit, supplying column names and selectors to the CsvDataBuilder base class.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework;

namespace Jalbeno.Export.Csv_1_7
{
	public class SeasonProductionDataBuilder : Core.Export.CsvDataBuilder<ts_DataStueckeSpielzeit>
	{
		protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions()
		{
			// There are no text columns, so there is no ConvertLineBreaks call. The two id columns
			// are written as the raw property values.
			return new[]
			       	{
			       		new Tuple<string,Func<ts_DataStueckeSpielzeit, object>>("SeasonId", (data) => data.SeasonId), 
			       		new Tuple<string,Func<ts_DataStueckeSpielzeit, object>>("ProductionId", (data) => data.ProductionId), 
			       		new Tuple<string,Func<ts_DataStueckeSpielzeit, object>>("LastModifiedOn", (production) => ExportHelper.GetInvariantLongDate(production.LastModified)), 
			       		new Tuple<string,Func<ts_DataStueckeSpielzeit, object>>("LastModifiedBy", (production) => ExportHelper.GetUserName(production.UserModified))
			       	};
		}
	}
}
