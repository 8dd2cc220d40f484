/*
 * Defines the CSV columns for ts_DataAbo subscription records by overriding InitializeFunctions of
 * CsvDataBuilder, pairing each column name with a function that reads that value from one record.
 */
namespace Jalbeno.Export.Csv_1_3 {
    using System;
    using Core.Export;
    using DataClasses.Dispo;
    using Jalbeno.Export.Csv;
	using System.Linq;

    /// <summary>
    /// Provides methods to build export data from a given <see cref="ts_DataAbo"/> instance.
    /// </summary>
    public class SubscriptionsDataBuilder
        : CsvDataBuilder<ts_DataAbo> {

        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>Array of tuples containing the functions to build CSV record entries.</returns>
        protected override Tuple<string, Func<ts_DataAbo, object>>[]
        InitializeFunctions() {
            // ZuAbo is returned unchanged as the identifier. Name and LongName pass through
            // ExportHelper.ConvertLineBreaks and become the ShortName and Name columns.
            var functions = new Tuple<string, Func<ts_DataAbo, object>>[] {
                new Tuple<string, Func<ts_DataAbo, object>>(
                    "SubscriptionId",
                    data => data.ZuAbo),
                new Tuple<string, Func<ts_DataAbo, object>>(
                    "ShortName",
                    data => ExportHelper.ConvertLineBreaks(data.Name)),
                new Tuple<string, Func<ts_DataAbo, object>>(
                    "Name",
                    data => ExportHelper.ConvertLineBreaks(data.LongName)),

                    new Tuple<string, Func<ts_DataAbo, object>>(
                    "LastModifiedOn",
                    data => ExportHelper.GetInvariantLongDate(
                        data.LastModified)),
                new Tuple<string, Func<ts_DataAbo, object>>(
                    "LastModifiedBy",
                    data => ExportHelper.GetUserName(
                        data.UserModified))
            };

            // Returns the five pairs in the listed order, ending with the modification time and
            // user columns.
            return functions;
        }
    }
}
