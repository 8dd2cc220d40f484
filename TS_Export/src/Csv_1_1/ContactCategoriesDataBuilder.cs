/*
 * Defines four named export values for a ts_DataContactCategory record from the Personal data
 * classes: its ID, its name, and its modification date and user. InitializeFunctions returns these
 * to the CsvDataBuilder base.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
    {
        protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            // The value named Name is filled from ContactCategoryName after ConvertLineBreaks.
            // ContactCategoryID is exported as ContactCategoryId without any conversion.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataContactCategory, object>>(
                           "ContactCategoryId", (data) => data.ContactCategoryID),
                            Tuple.Create<string, Func<ts_DataContactCategory, object>>(
                           "Name", data => ExportHelper.ConvertLineBreaks(data.ContactCategoryName)),
                            Tuple.Create<string, Func<ts_DataContactCategory, object>>(
                           "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                            Tuple.Create<string, Func<ts_DataContactCategory, object>>(
                           "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
