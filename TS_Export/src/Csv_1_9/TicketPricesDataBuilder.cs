/*
 * Describes ticket-price records for CSV export. InitializeFunctions pairs each column name with a
 * function that reads that column's value from one ts_DataTicketPrice. GetMetaData repeats those
 * columns with their data types, localized names and two relations. Each price row links to a
 * season through SeasonId and to a seat group through SeatingGroupId; the second target comes from
 * SeatingGroupsDataBuilder's constants. As in the other builders, both lists must keep the same
 * names in the same order.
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
    public class TicketPricesDataBuilder : CsvDataBuilder<ts_DataTicketPrice>, ICsvMetaDataProvider
    {
        public const string FileName = "ticketprices.csv";
        public const string IdentityColumnName = "TicketPriceId";

        #region CsvDataBuilder Members

        /// <summary>
        /// The SeatingGroupId column reads the SeatGroupId property. This way the header equals
        /// SeatingGroupsDataBuilder.IdentityColumnName while the record keeps its own property
        /// name. PriceValue is returned unchanged, with no formatting here.
        /// </summary>
        protected override Tuple<string, Func<ts_DataTicketPrice, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataTicketPrice, object>>[]
            {                
                new Tuple<string, Func<ts_DataTicketPrice, object>>(IdentityColumnName, data => data.TicketPriceId),
                new Tuple<string, Func<ts_DataTicketPrice, object>>("SeasonId", data => data.SeasonId),
                new Tuple<string, Func<ts_DataTicketPrice, object>>("SeatingGroupId", data => data.SeatGroupId),
                new Tuple<string, Func<ts_DataTicketPrice, object>>("PriceValue", data => data.PriceValue),
                new Tuple<string, Func<ts_DataTicketPrice, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataTicketPrice, object>>("LastModifiedBy", data => data.UserModified.GetUserName()),
            };
        }

        #endregion CsvDataBuilder Members

        #region ICsvMetaDataProvider Members

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // No DisplayFormat is set here, unlike the seating plan and seating group files.
            var csvFile = new CsvFile
            {
                Name = TicketPricesDataBuilder.FileName,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataTicketPrice_C), cultures),
                Columns = new CsvColumn[] 
                { 
                    new CsvColumn
                    {
                        Name = IdentityColumnName,
                        DataType = CsvDataType.Int,
                    },
                    new CsvColumn
                    {
                        Name = "SeasonId",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataTicketPrice>(a => a.SeasonId, cultures),
                        Relations = new[] 
                        {
                            new CsvRelation
                            {
                                // These are literal file and column names rather than constants,
                                // so they must be kept in step with the season data by hand.
                                CsvFile = "seasons.csv",
                                Column = "SeasonId", 
                            }
                        },
                    },
                    new CsvColumn
                    {
                        Name = "SeatingGroupId",
                        DataType = CsvDataType.Int,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataTicketPrice>(a => a.SeatGroupId, cultures),
                        Relations = new[] 
                        {
                            new CsvRelation
                            {
                                // Uses SeatingGroupsDataBuilder's constants. The literal
                                // "SeatingGroupId" used for this column and in InitializeFunctions
                                // equals its IdentityColumnName, so those names must stay the
                                // same.
                                CsvFile = SeatingGroupsDataBuilder.FileName,
                                Column = SeatingGroupsDataBuilder.IdentityColumnName,
                            }
                        },
                    },
                    new CsvColumn
                    {
                        Name = "PriceValue",
                        DataType = CsvDataType.Double,
                        LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataTicketPrice>(a => a.PriceValue, cultures),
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
