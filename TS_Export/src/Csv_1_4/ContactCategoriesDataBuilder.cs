/*
 * Maps contact categories to CSV columns by passing the CsvDataBuilder base header names, each
 * with a function that reads one field of a ts_DataContactCategory.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
    {
        protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            // The category name is read from ContactCategoryName but exported under the plain
            // header Name, after ConvertLineBreaks handles any line breaks in it.
            return new[]
                {
                    new Tuple<string, Func<ts_DataContactCategory, object>>("ContactCategoryId", data => data.ContactCategoryID),
                    new Tuple<string, Func<ts_DataContactCategory, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.ContactCategoryName)),
                    new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                };
        }
    }
}
