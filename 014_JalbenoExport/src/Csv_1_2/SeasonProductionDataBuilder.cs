// SeasonProductionDataBuilder of CSV export 1.2, taken over from the one of 1.3.
namespace Jalbeno.Export.Csv_1_2 {
    using System;
    using Core.Export;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;
	using System.Linq;

    public class SeasonProductionDataBuilder
        : CsvDataBuilder<ts_DataStueckeSpielzeit> {

        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[]
        InitializeFunctions() {
            var functions = new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] {
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>(
                    "SeasonId",
                    data => data.SeasonId),
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>(
                    "ProductionId",
                    data => data.ProductionId),

                    new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>(
                    "LastModifiedOn",
                    production => ExportHelper.GetInvariantLongDate(
                        production.LastModified)),
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>(
                    "LastModifiedBy",
                    production => ExportHelper.GetUserName(
                        production.UserModified))
            };

            return functions;
        }
    }
}
