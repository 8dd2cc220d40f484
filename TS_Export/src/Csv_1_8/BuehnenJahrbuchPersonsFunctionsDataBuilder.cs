/*
 * Builds CSV rows from personnel contract records (ts_DataPersContract), not from a dedicated
 * function type. It exposes the contract's BJB fields as the link between a person and a function,
 * and its FunctionId column matches the key written by the function builder.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
    {
        #region Overrides of DataBuilderBase<ts_DataPersContract>

        /// <summary>
        /// Initialize the list of functions used by the column builders
        /// </summary>
        protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
        {
            // The CSV headers differ from the property names they read: PersNr becomes PersonId,
            // BJBAufgabeNr becomes FunctionId, BJBSort becomes Sort and BJBGenPos becomes
            // PositionDescription. Changing a property here does not rename the column. Only the
            // last two columns are formatted by ExportHelper.
            return new[] 
            {
                Tuple.Create("PersonId",  new Func<ts_DataPersContract, object>(data => data.PersNr)),
                Tuple.Create("FunctionId",  new Func<ts_DataPersContract, object>(data => data.BJBAufgabeNr)),
                Tuple.Create("Sort",  new Func<ts_DataPersContract, object>(data => data.BJBSort)),
                Tuple.Create("PositionDescription",  new Func<ts_DataPersContract, object>(data => data.BJBGenPos)),
                Tuple.Create("LastModifiedOn",  new Func<ts_DataPersContract, object>(data => ExportHelper.GetInvariantLongDate(data.LastModified))),
                Tuple.Create("LastModifiedBy",  new Func<ts_DataPersContract, object>(data => ExportHelper.GetUserName(data.UserModified)))
            };
        }

        #endregion
    }
}
