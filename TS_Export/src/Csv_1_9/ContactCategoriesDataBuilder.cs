/*
 * Describes how contact categories (ts_DataContactCategory) become rows of contactcategories.csv,
 * each holding an id, a name and last-modified information. InitializeFunctions gives the value
 * selector for each column, and GetMetaData gives the matching column types and localized
 * captions. Both methods take the identity column name from one constant.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Export.Csv;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_9
{
    public class ContactCategoriesDataBuilder : CsvDataBuilder<ts_DataContactCategory>, ICsvMetaDataProvider
    {
        public const string FileName = "contactcategories.csv";
        public const string IdentityColumnName = "ContactCategoryId";

        protected override System.Tuple<string, Func<ts_DataContactCategory, object>>[] InitializeFunctions()
        {
            return new[]
			{
				new Tuple<string, Func<ts_DataContactCategory, object>>(IdentityColumnName, data => data.ContactCategoryID),
			    new Tuple<string, Func<ts_DataContactCategory, object>>("Name", data => data.ContactCategoryName.ConvertLineBreaks()),
				new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),				
                new Tuple<string, Func<ts_DataContactCategory, object>>("LastModifiedBy", data => data.UserModified.GetUserName()),  
			};
        }

        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var csvFile = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof (ts_DataContactCategory_C), cultures),
                Columns = new CsvColumn[]
				{
					new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
                    new CsvColumn { Name = "Name", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataContactCategory>(a => a.ContactCategoryName, cultures) },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
				},
            };

            return csvFile;
        }
    }
}
