/*
 * Describes the cast export: each ts_DataBesetzung record yields an activity id, a role id and a
 * person id, plus modification data and a sort value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_7
{
	public class CastDataBuilder: CsvDataBuilder<ts_DataBesetzung>
	{
		protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
		{
			// Unlike the other builders, this one uses the Tuple constructor and places Sort last,
			// after the modification columns; its value comes from CastOrderIndex.
			return new[]
				       {
					       new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", data => data.AuffNr),
					       new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", data => data.RolleId),
					       new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", data => data.PersNr),
					       new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
					       new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
					       new Tuple<string, Func<ts_DataBesetzung, object>>("Sort", data => data.CastOrderIndex),
				       };
		}
	}
}
