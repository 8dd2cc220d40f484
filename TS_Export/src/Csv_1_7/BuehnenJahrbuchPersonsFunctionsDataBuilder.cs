/*
 * Exports the function assignment stored on each personnel contract as CSV rows, pairing header
 * names with readers over ts_DataPersContract in InitializeFunctions.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_7
{
    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
    {
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            // Header names are translated from the contract's property names: PersNr becomes
            // PersonId and BJBAufgabeNr becomes FunctionId, the same header as the key column of
            // the function export.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataPersContract, object>>("PersonId", data => data.PersNr),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("FunctionId", data => data.BJBAufgabeNr),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("Sort", data => data.BJBSort),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("PositionDescription", data => data.BJBGenPos),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
