/*
 * Describes seating-plan records for CSV export in two parallel lists. InitializeFunctions pairs
 * each column name with a function that reads that column's value from one ts_DataSeatingPlan.
 * GetMetaData lists the matching columns with their data types and localized names. StageId is
 * linked to a stage file, and SeatingGroupsDataBuilder links its SeatingPlanId to this file's name
 * and identity column. Both lists must keep the same column names in the same order.
 */
using System;
using System.Globalization;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo.Ticketing;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    public class SeatingPlansDataBuilder : CsvDataBuilder<ts_DataSeatingPlan>, ICsvMetaDataProvider
    {
        public const string FileName = "seatingplans.csv";
        /// <summary>
        /// SeatingGroupsDataBuilder's SeatingPlanId relation refers to this constant, so a rename
        /// here also changes the target of that link.
        /// </summary>
        public const string IdentityColumnName = "SeatingPlanId";

        #region CsvDataBuilder Members

        /// <summary>
        /// IsInactive is passed through ConvertBoolToString, so the flag is written as that
        /// helper's text rather than as the raw bool. The metadata below declares the column
        /// Boolean. Name gets ConvertLineBreaks as in the seat-group export.
        /// </summary>
        protected override Tuple<string, Func<ts_DataSeatingPlan, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataSeatingPlan, object>>[]
            {                
                new Tuple<string, Func<ts_DataSeatingPlan, object>>(IdentityColumnName, data => data.SeatingPlanId),
                new Tuple<string, Func<ts_DataSeatingPlan, object>>("Name", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataSeatingPlan, object>>("StageId", data => data.StageId),
                new Tuple<string, Func<ts_DataSeatingPlan, object>>("OrderNo", data => data.OrderNo),
                new Tuple<string, Func<ts_DataSeatingPlan, object>>("IsInactive", data => data.IsInactive.ConvertBoolToString()),
                new Tuple<string, Func<ts_DataSeatingPlan, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataSeatingPlan, object>>("LastModifiedBy", data => data.UserModified.GetUserName()),
            };
        }

        #endregion CsvDataBuilder Members

        #region ICsvMetaDataProvider Members

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // Returns a new CsvFile on every call. The same cultures array is passed to the type
            // helper and to each localized column, so they all get names for the same cultures.
            var csvFile = new CsvFile
            {
                Name = SeatingPlansDataBuilder.FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataSeatingPlan_C), cultures),
                Columns = new CsvColumn[] 
                { 
                    new CsvColumn
                    {
                        // The identity column is the only explicit column here without
                        // LocalizedNames.
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int,
                    },
                    new CsvColumn
                    {
                        Name = "Name",
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan>(a => a.Name, cultures),
                    },
                    new CsvColumn
                    {
                        Name = "StageId",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan>(a => a.StageId, cultures),
                        Relations = new[] 
                        {
                            new CsvRelation
                            {
                                // The stage target is written as literal text rather than a
                                // builder constant, so it has to be kept equal to the stage file's
                                // name and identity column by hand.
                                CsvFile = "stages.csv",
                                Column = "StageId",
                            },
                        },
                    },
                    new CsvColumn
                    {
                        Name = "OrderNo",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan>(a => a.OrderNo, cultures),
                    },
                    new CsvColumn
                    {
                        Name = "IsInactive",
                        DataType = CsvDataType.Boolean,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatingPlan>(a => a.IsInactive, cultures),
                    },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures),
                },
            };

            return csvFile;
        }

        #endregion ICsvMetaDataProvider Members
    }
}
