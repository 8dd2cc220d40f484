/*
 * Defines the CSV columns for contact categories as name and value-reader pairs passed to the base
 * builder.
 */
using System;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Core.Export;

namespace Jalbeno.Export.Csv_1_2
{
	public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
	{
		protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
		{
			// Unlike the department builder, the category name passes through ConvertLineBreaks
			// before it reaches the CSV, while the identifier is returned unchanged and the date
			// and user columns use the same helpers.
			return new Tuple<string, Func<ts_DataContactCategory, object>>[] { new Tuple<string, Func<ts_DataContactCategory, object>>("ContactCategoryId", data => (data.ContactCategoryID)),
			                                new Tuple<string, Func<ts_DataContactCategory, object>>("Name", data => (Csv.ExportHelper.ConvertLineBreaks(data.ContactCategoryName))),
			                                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", data => (Csv.ExportHelper.GetInvariantLongDate(data.LastModified))),
			                                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", data => (Csv.ExportHelper.GetUserName(data.UserModified))) };
		}
	}
}
