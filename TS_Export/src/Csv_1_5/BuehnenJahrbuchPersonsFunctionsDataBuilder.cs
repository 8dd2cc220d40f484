/*
 * Maps ts_DataPersContract records to CSV rows that tie a person to a function. The columns are
 * person number, function number, sort position and position text, plus audit columns, and
 * FunctionId is named like the matching column of BuehnenJahrbuchFunctionDataBuilder.
 */
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Export.Csv;

    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
    {
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataPersContract, object>>("PersonId", (data) => data.PersNr),
                new Tuple<string, Func<ts_DataPersContract, object>>("FunctionId", (data) => data.BJBAufgabeNr),
                new Tuple<string, Func<ts_DataPersContract, object>>("Sort", (data) => data.BJBSort),
                new Tuple<string, Func<ts_DataPersContract, object>>("PositionDescription", (data) => data.BJBGenPos),
                new Tuple<string, Func<ts_DataPersContract, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataPersContract, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
