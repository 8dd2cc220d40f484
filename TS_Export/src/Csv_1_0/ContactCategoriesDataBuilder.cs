/*
 * Defines the CSV column layout for ts_DataContactCategory records by overriding
 * InitializeFunctions to return one name-and-selector pair per column.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
    public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
    {
        protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            // The category name goes through ConvertLineBreaks because it is free text that can
            // hold line breaks. The identifier is passed unchanged, and the audit columns reuse
            // the date and user helpers.
            return new Tuple<string, Func<ts_DataContactCategory, object>>[]
            {
                new Tuple<string, Func<ts_DataContactCategory, object>>("ContactCategoryId", data => data.ContactCategoryID),
                new Tuple<string, Func<ts_DataContactCategory, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.ContactCategoryName)),
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
