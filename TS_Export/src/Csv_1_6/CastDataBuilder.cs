/*
 * Maps ts_DataBesetzung records to CSV columns: activity, role and person keys, the modification
 * data and a sort order.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
	{
		#region Overrides of CsvDataBuilder<ts_DataBesetzung>

		protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
		{
			// The Tuple constructor is used here instead of Tuple.Create; it needs no type
			// inference and gives the same result. Sort comes after LastModifiedBy in this list,
			// and the person column is headed PersId rather than PersonId.
			return new[]
			{
				new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", data => data.AuffNr),
				new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", data => data.RolleId),
				new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", data => data.PersNr),
				new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
				new Tuple<string, Func<ts_DataBesetzung, object>>("Sort", data => data.CastOrderIndex)
			};
		}

		#endregion
	}
}
