/*
 * Defines the CSV columns for ts_DataAboSpz records by overriding InitializeFunctions of
 * CsvDataBuilder. Each column is a name paired with a function that reads that column's value from
 * one record.
 */
namespace Jalbeno.Export.Csv_1_3 {
    using System;
    using Core.Export;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;
	using System.Linq;

    /// <summary>
    /// Provides methods to build export data from a given <see cref="ts_DataAboSpz"/> instance.
    /// </summary>
    public class SeasonSubscriptionsDataBuilder
        : CsvDataBuilder<ts_DataAboSpz> {

        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>Array of functions containing the functions to build CSV record entries.</returns>
        protected override Tuple<string, Func<ts_DataAboSpz, object>>[]
        InitializeFunctions() {
            // AboNr, ZuAbo and SpzNr are returned unchanged. The two text names pass through
            // ExportHelper.ConvertLineBreaks, and the modification time and user pass through
            // ExportHelper, the same way as in the other builders.
            var functions = new Tuple<string, Func<ts_DataAboSpz, object>>[] {
                new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "SeasonSubscriptionId",
                    data => data.AboNr),
                new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "SubscriptionId",
                    data => data.ZuAbo),
                new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "SeasonId",
                    data => data.SpzNr),
                new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "ShortName",
                    data => ExportHelper.ConvertLineBreaks(data.Bez)),
                new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "Name",
                    data => ExportHelper.ConvertLineBreaks(data.LongName)),

                    new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "LastModifiedOn",
                    data => ExportHelper.GetInvariantLongDate(
                        data.LastModified)),
                new Tuple<string, Func<ts_DataAboSpz, object>>(
                    "LastModifiedBy",
                    data => ExportHelper.GetUserName(
                        data.UserModified))
            };

            // Returns the seven name and function pairs in the order they are listed above; the
            // array is built anew on each call.
            return functions;
        }
    }
}
