/*
 * Describes how cost units (ts_DataCostUnit) become rows of costunits.csv, each holding an id, a
 * number, a description, the owning production, a bookable date range and last-modified
 * information. InitializeFunctions pairs each column name with a selector on one record; it
 * converts dates with GetInvariantLongDate and the production id with GetStringValue. GetMetaData
 * declares the same eight columns with their types and localized captions.
 */
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    public class CostUnitDataBuilder : CsvDataBuilder<ts_DataCostUnit>, ICsvMetaDataProvider
    {
        public const string FileName = "costunits.csv";
        public const string IdentityColumnName = "CostUnitId";

        /// <summary>
        /// Initializes the functions for building the content
        /// </summary>
		protected override Tuple<string, Func<ts_DataCostUnit, object>>[] InitializeFunctions()
        {
            return new[]
			{
				Tuple.Create<string, Func<ts_DataCostUnit, object>>(IdentityColumnName, costUnit => costUnit.CostUnitId),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("Number", costUnit => costUnit.Number),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("Description", costUnit => costUnit.Description),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("ProductionId", costUnit => costUnit.ProductionId.GetStringValue()),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("BookableFrom", costUnit => costUnit.BookableFrom.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("BookableTo", costUnit => costUnit.BookableTo.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),				
                Tuple.Create<string, Func<ts_DataCostUnit, object>>("LastModifiedBy", data => data.UserModified.GetUserName()), 
			};
        }

        /// <summary>
        /// Gets the meta data information.
        /// </summary>
        /// <param name="cultures">Available cultures.</param>
        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var csvFile = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Description",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof (ts_DataCostUnit_C), cultures),
                Columns = new CsvColumn[]
				{
					new CsvColumn { Name = IdentityColumnName, DataType = CsvDataType.Int },
				    new CsvColumn { Name = "Number", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataCostUnit>(a => a.Number, cultures) },
				    new CsvColumn { Name = "Description", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataCostUnit>(a => a.Description, cultures) },
				    new CsvColumn { Name = "ProductionId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataCostUnit>(a => a.ProductionId, cultures) },
                    ExportHelper.CreateDateCsvColumn<ts_DataCostUnit>("BookableFrom", a => a.BookableFrom, cultures),
                    ExportHelper.CreateDateCsvColumn<ts_DataCostUnit>("BookableTo", a => a.BookableTo, cultures), 
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
				},
            };

            return csvFile;
        }
    }
}
