namespace Jalbeno.Export.Csv_1_3 {
    using System;
    using Core.Export;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;
	using System.Linq;

    /// <summary>
    /// Provides methods to build export data from a given <see cref="ts_DataStueckeSpielzeit"/> instance.
    /// </summary>
    public class SeasonProductionDataBuilder
        : CsvDataBuilder<ts_DataStueckeSpielzeit> {

        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>Array of tuples containing the functions to build CSV record entries.</returns>
        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[]
        InitializeFunctions() {
            // Each tuple pairs a column header with the function that fills it, so the array order
            // is the column order of every row. New columns belong before the two LastModified
            // entries, which every row ends with.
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

            // A new array is built on every call, so callers never share column definitions
            // through this return value.
            return functions;
        }
    }
}
