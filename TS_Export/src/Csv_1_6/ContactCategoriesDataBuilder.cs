/*
 * Maps contact category records to CSV columns: an id, a name, and the last modification date and
 * user.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
	{
		#region Overrides of CsvDataBuilder<ts_DataContactCategory>

		protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
		{
			// Only the Name value goes through ExportHelper.ConvertLineBreaks; the id is written
			// as is. The trailing comma after the last entry is legal in a C# array initializer.
			return new[]
			{
				new Tuple<string, Func<ts_DataContactCategory, object>>("ContactCategoryId", data => data.ContactCategoryID),
				new Tuple<string, Func<ts_DataContactCategory, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.ContactCategoryName)),
				new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
			};
		}

		#endregion
	}
}
