/*
 * Writes the Buehnen Jahrbuch link between persons and functions, taking it from personnel
 * contract records. The CsvDataBuilder base receives header names, each paired with a function
 * that reads one field of a ts_DataPersContract.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
    {
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            // The headers are English while the contract fields are not: PersonId comes from
            // PersNr, FunctionId from BJBAufgabeNr, Sort from BJBSort and PositionDescription from
            // BJBGenPos.
            return new[]
                {
                    Tuple.Create<string, Func<ts_DataPersContract, object>>("PersonId", data => data.PersNr),
                    Tuple.Create<string, Func<ts_DataPersContract, object>>("FunctionId", data => data.BJBAufgabeNr),
                    Tuple.Create<string, Func<ts_DataPersContract, object>>("Sort", data => data.BJBSort),
                    Tuple.Create<string, Func<ts_DataPersContract, object>>("PositionDescription", data => data.BJBGenPos),
                    Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
