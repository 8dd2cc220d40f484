/*
 * Describes how subdivision records of type ts_DataBuehnenJahrbuchSubdivision become rows of
 * bjbsubdevisions.csv. InitializeFunctions pairs each column name with a selector that reads that
 * value from one record. GetMetaData describes the same seven columns with their data types and
 * localized captions, plus a link to the forms file. Both methods take the identity column name
 * from one constant, so the row values and their description use the same name.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Export.Csv;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_9
{
    public class BuehnenJahrbuchSubdivisionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchSubdivision>, ICsvMetaDataProvider
    {
        public const string FileName = "bjbsubdevisions.csv";
        /// <summary>
        /// Used by both the value selector and the metadata column, so renaming it here renames
        /// both together.
        /// </summary>
        public const string IdentityColumnName = "SubdivisionId";

        protected override System.Tuple<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>[] InitializeFunctions()
        {
            return new[]
			{
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>(IdentityColumnName, data => data.SubdivisionId),
			    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("FormId", data => data.FormId),
			    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Name", data => data.Name),
			    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("Sort", data => data.Sort),
			    Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("DisplayNumber", data => data.DisplayNumber),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchSubdivision, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
			};
        }

        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var csvFile = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof (ts_DataBuehnenJahrbuchSubdivision_C), cultures),
                Columns = new CsvColumn[]
				{
					new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
                    new CsvColumn { Name = "FormId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchSubdivision>(a => a.FormId, cultures), Relations = new[] { new CsvRelation { CsvFile = "bjbforms.csv", Column = "FormId" } }},
                    new CsvColumn { Name = "Name", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchSubdivision>(a => a.Name, cultures) },
                    new CsvColumn { Name = "Sort", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchSubdivision>(a => a.Sort, cultures)  },
                    new CsvColumn { Name = "DisplayNumber", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBuehnenJahrbuchSubdivision>(a => a.DisplayNumber, cultures)},
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
				},
            };

            return csvFile;
        }
    }
}
