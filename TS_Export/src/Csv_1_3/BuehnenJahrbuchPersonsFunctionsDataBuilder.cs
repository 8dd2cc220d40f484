/*
 * Writes CSV rows from ts_DataPersContract records. Each row links PersNr under PersonId to
 * BJBAufgabeNr under FunctionId, and adds BJBSort, BJBGenPos and the last-modification date and
 * user.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
    {
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            // The FunctionId column holds BJBAufgabeNr and shares its name with the column that
            // BuehnenJahrbuchFunctionDataBuilder fills from FunctionId. Only the two LastModified
            // columns pass through ExportHelper.
            return new[]
                       {
                           Tuple.Create<string, Func<ts_DataPersContract, object>>("PersonId", data => data.PersNr),
                           Tuple.Create<string, Func<ts_DataPersContract, object>>(
                               "FunctionId", data => data.BJBAufgabeNr),
                           Tuple.Create<string, Func<ts_DataPersContract, object>>("Sort", data => data.BJBSort),
                           Tuple.Create<string, Func<ts_DataPersContract, object>>(
                               "PositionDescription", data => data.BJBGenPos),
                           Tuple.Create<string, Func<ts_DataPersContract, object>>(
                               "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           Tuple.Create<string, Func<ts_DataPersContract, object>>(
                               "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
