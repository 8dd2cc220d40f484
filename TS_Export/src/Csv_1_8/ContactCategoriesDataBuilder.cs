/*
 * Defines the CSV columns for contact category records (ts_DataContactCategory) as pairs of a
 * column name and a value function.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
{
    public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>
    {
        #region Overrides of CsvDataBuilder<ts_DataContactCategory>

        /// <summary>
        /// Returns four columns, ContactCategoryId, Name, LastModifiedOn and LastModifiedBy, built
        /// with the same pair structure as the other builders.
        /// </summary>
        protected override Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            // Name is read from ContactCategoryName and passed through ConvertLineBreaks, as the
            // branch export does. The ID is boxed unchanged.
            return new[]
            {
                new Tuple<string, Func<ts_DataContactCategory, object>>("ContactCategoryId", dataclass => dataclass.ContactCategoryID),
                new Tuple<string, Func<ts_DataContactCategory, object>>("Name", dataclass => ExportHelper.ConvertLineBreaks(dataclass.ContactCategoryName)),
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", dataclass => ExportHelper.GetInvariantLongDate(dataclass.LastModified)),
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", dataclass => ExportHelper.GetUserName(dataclass.UserModified))
            };
        }

        #endregion
    }
}
