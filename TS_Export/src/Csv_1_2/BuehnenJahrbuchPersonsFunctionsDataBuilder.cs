/*
 * Defines Csv_1_2 export columns for ts_DataPersContract records. Each contract's PersNr is paired
 * with its BJB-prefixed fields, and FunctionId shares its header with the function builder's id
 * column.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Export.Csv_1_2
{
    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
    {
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            return new[]
			{
				Tuple.Create<string, Func<ts_DataPersContract, object>>("PersonId", (data) => data.PersNr),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("FunctionId", (data) => data.BJBAufgabeNr),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("Sort", (data) => data.BJBSort),
			    Tuple.Create<string, Func<ts_DataPersContract, object>>("PositionDescription", (data) => data.BJBGenPos),
				Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataPersContract, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
			};
        }
    }
}
