/*
 * Maps department records to CSV columns. It returns a list of header names, each paired with a
 * function that reads that column's value from one ts_DataBuehnenJahrbuchDepartment.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
	{
		#region Overrides of CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>

		/// <summary>
		/// Tuple.Create needs explicit type arguments here because a lambda has no type of its own
		/// that the compiler could infer. The new[] expression then takes that shared tuple type as
		/// its element type.
		/// </summary>
		protected override Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
		{
			return new[]
			{
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("DepartmentId", data => data.DepartmentId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", data => data.Name),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", data => data.Sort),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
		}

		#endregion
	}
}
