/*
 * Maps contract records to CSV columns that link a person to a function, reading the contract's
 * PersNr and its BJB-prefixed fields.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class BuehnenJahrbuchPersonsFunctionsDataBuilder : CsvDataBuilder<ts_DataPersContract>
	{
		#region Overrides of CsvDataBuilder<ts_DataPersContract>

		protected override Tuple<string, Func<ts_DataPersContract, object>>[] InitializeFunctions()
		{
			// Here the header names differ from the property names. PersNr becomes PersonId, and
			// BJBAufgabeNr becomes FunctionId, the same header the function builder uses for its
			// key. BJBSort becomes Sort, and BJBGenPos becomes PositionDescription.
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

		#endregion
	}
}
