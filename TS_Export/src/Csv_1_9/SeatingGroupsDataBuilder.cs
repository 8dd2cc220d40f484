/*
 * Describes seat-group records for CSV export in two matching lists. InitializeFunctions pairs
 * each column name with a function that reads that column's value from one ts_DataSeatGroup.
 * GetMetaData describes the same columns with their data types and localized names, and links
 * SeatingPlanId to the seating plan file. Both lists use the same names in the same order, so a
 * column added, renamed or moved in one must be changed in the other too.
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
    public class SeatingGroupsDataBuilder : CsvDataBuilder<ts_DataSeatGroup>, ICsvMetaDataProvider
    {
        /// <summary>
        /// Public so other builders can point relations at this file; TicketPricesDataBuilder uses
        /// it for its SeatingGroupId link.
        /// </summary>
        public const string FileName = "seatinggroups.csv";
        /// <summary>
        /// Used by the first data column, the first metadata column and the relation target in
        /// TicketPricesDataBuilder, so renaming it here moves all three together.
        /// </summary>
        public const string IdentityColumnName = "SeatingGroupId";

        #region CsvDataBuilder Members

        /// <summary>
        /// Name goes through ConvertLineBreaks before export, while the ids and OrderNo are
        /// returned as read. The two audit columns come from LastModified and UserModified through
        /// their helper methods.
        /// </summary>
        protected override Tuple<string, Func<ts_DataSeatGroup, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataSeatGroup, object>>[]
            {                
                new Tuple<string, Func<ts_DataSeatGroup, object>>(IdentityColumnName, data => data.SeatingGroupId),
                new Tuple<string, Func<ts_DataSeatGroup, object>>("Name", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataSeatGroup, object>>("SeatingPlanId", data => data.SeatingPlanId),
                new Tuple<string, Func<ts_DataSeatGroup, object>>("OrderNo", data => data.OrderNo),
                new Tuple<string, Func<ts_DataSeatGroup, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataSeatGroup, object>>("LastModifiedBy", data => data.UserModified.GetUserName()),
            };
        }

        #endregion CsvDataBuilder Members

        #region ICsvMetaDataProvider Members

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat refers to the Name column. The type's localized names come from
            // ts_DataSeatGroup_C, not from the record type ts_DataSeatGroup.
            var csvFile = new CsvFile
            {
                Name = SeatingGroupsDataBuilder.FileName,
                DisplayFormat = "Name",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataSeatGroup_C), cultures),
                Columns = new CsvColumn[] 
                { 
                    new CsvColumn
                    {
                        // Unlike the other explicit columns, the identity column is given no
                        // LocalizedNames.
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int,
                    },
                    new CsvColumn
                    {
                        Name = "Name",
                        DataType = CsvDataType.String,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatGroup>(a => a.Name, cultures),
                    },
                    new CsvColumn
                    {
                        Name = "SeatingPlanId",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatGroup>(a => a.SeatingPlanId, cultures),
                        Relations = new[] 
                        {
                            new CsvRelation
                            {
                                // The relation uses SeatingPlansDataBuilder's constants, so this
                                // link follows any rename of that file or its identity column.
                                CsvFile = SeatingPlansDataBuilder.FileName,
                                Column = SeatingPlansDataBuilder.IdentityColumnName,
                            },
                        },
                    },
                    new CsvColumn
                    {
                        Name = "OrderNo",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSeatGroup>(a => a.OrderNo, cultures),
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
