/*
 * Exports contact categories as CSV with an id, a name and modification data, defined as header
 * and reader pairs returned from InitializeFunctions.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_7
{
    public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
    {
        protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataContactCategory, object>>("ContactCategoryId", data => data.ContactCategoryID),
                new Tuple<string, Func<ts_DataContactCategory, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.ContactCategoryName)),
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
