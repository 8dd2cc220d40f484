/*
 * Exports the assignment of price categories to seating plans as seatingplanpricecategories.csv,
 * one row per ts_DataSeatingPlan_PriceCategory record. InitializeFunctions yields the cell values,
 * and GetMetaData yields the matching column descriptions. Rows are identified by
 * SeatingPlanPriceCategoryId, and SeatingPlanId is declared as a reference into seatingplans.csv.
 * The record type comes from the Dispo.Ticketing namespace rather than Dispo.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo.Ticketing;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;
using System.Linq.Expressions;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_9
{
    public class SeatingPlanPriceCategoryDataBuilder : CsvDataBuilder<ts_DataSeatingPlan_PriceCategory>, ICsvMetaDataProvider
    {
        public const string FileName = "seatingplanpricecategories.csv";

        /// <summary>
        /// This constant is shared by the first row selector and the first metadata column, so the
        /// identity header and its description always carry the same name.
        /// </summary>
        public const string IdentityColumnName = "SeatingPlanPriceCategoryId";

        /// <summary>
        /// Only the identity, the SeatingPlanId, the PriceCategoryId and the audit columns are written. The rows and the
        /// metadata list the same five columns in the same order.
        /// </summary>
        protected override Tuple<string, Func<ts_DataSeatingPlan_PriceCategory, object>>[] InitializeFunctions()
        {
            // All three ids are written exactly as the record returns them, and only the audit
            // values pass through ExportHelper. The lambda parameter name has no effect on the
            // output.
            return new[]
            {
                    new Tuple<string, Func<ts_DataSeatingPlan_PriceCategory, object>>(IdentityColumnName, data => data.SeatingPlanPriceCategoryId),
                    new Tuple<string, Func<ts_DataSeatingPlan_PriceCategory, object>>("SeatingPlanId", data=> data.SeatingPlanId),
                    new Tuple<string, Func<ts_DataSeatingPlan_PriceCategory, object>>("PriceCategoryId", data=> data.PriceCategoryId),
                    new Tuple<string, Func<ts_DataSeatingPlan_PriceCategory, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                    new Tuple<string, Func<ts_DataSeatingPlan_PriceCategory, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
            };
        }

        /// <summary>
        /// The file's localized names are built from the SeatingPlanId property, the same
        /// expression used for the SeatingPlanId column below. If no cultures are passed, an empty
        /// array reaches every helper call.
        /// </summary>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat refers to SeatingPlanId and PriceCategoryId in brackets, both
            // columns of this file.
            var result = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "[SeatingPlanId][PriceCategoryId]",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan_PriceCategory>(b => b.SeatingPlanId, cultures),
                Columns = new[]
                                               {
                                                   new CsvColumn
                                                       {
                                                           // Of the two id columns that follow, only
                                                           // SeatingPlanId carries a Relation. PriceCategoryId
                                                           // is typed Int and localized but names no target
                                                           // file.
                                                           Name = IdentityColumnName,
                                                           DataType = CsvDataType.Int
                                                       },
                                                   new CsvColumn
                                                       {
                                                           Name = "SeatingPlanId",
                                                           DataType = CsvDataType.Int,
                                                           LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan_PriceCategory>(a=> a.SeatingPlanId, cultures),
                                                           Relations = new[] { new CsvRelation { CsvFile = "seatingplans.csv", Column = "SeatingPlanId" } }
                                                       },
                                                   new CsvColumn
                                                       {
                                                           Name = "PriceCategoryId",
                                                           DataType = CsvDataType.Int,
                                                           LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan_PriceCategory>(a=> a.PriceCategoryId, cultures)
                                                       },
                                                   ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                                                   ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                                               }
            };

            // The returned description lists five columns, matching the five selectors returned by
            // InitializeFunctions one for one.
            return result;
        }
    }
}
