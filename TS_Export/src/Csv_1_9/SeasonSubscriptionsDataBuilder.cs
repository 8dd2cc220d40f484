/*
 * Exports season subscriptions as seasonsubscriptions.csv, one row per ts_DataAboSpz record.
 * InitializeFunctions maps each record to seven cells: its AboNr as the identity, the subscription
 * it belongs to (ZuAbo), the season (SpzNr), a short and a long name, and the two audit columns.
 * GetMetaData describes those seven columns in the same order, types the three ids as Int and the
 * names as String, and links SubscriptionId to subscriptions.csv and SeasonId to seasons.csv. The
 * row selectors and the metadata columns are separate lists that must be edited together.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;
using System.Linq.Expressions;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_9
{
    public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz>, ICsvMetaDataProvider
    {
        public const string FileName = "seasonsubscriptions.csv";

        /// <summary>
        /// This constant serves both as the first row header and as the first metadata column name,
        /// so those two cannot drift apart the way the literal column names can.
        /// </summary>
        public const string IdentityColumnName = "SeasonSubscriptionId";

        protected override Tuple<string, Func<ts_DataAboSpz, object>>[] InitializeFunctions()
        {
            // ShortName is filled from Bez and Name from LongName, and both go through
            // ConvertLineBreaks. The three ids are written unconverted.
            return new []
            {
                    new Tuple<string, Func<ts_DataAboSpz, object>>(IdentityColumnName, data => data.AboNr),
                    new Tuple<string, Func<ts_DataAboSpz, object>>("SubscriptionId", data=> data.ZuAbo),
                    new Tuple<string, Func<ts_DataAboSpz, object>>("SeasonId", data=> data.SpzNr),
                    new Tuple<string, Func<ts_DataAboSpz, object>>("ShortName", data=> ExportHelper.ConvertLineBreaks(data.Bez)),
                    new Tuple<string, Func<ts_DataAboSpz, object>>("Name", data=> ExportHelper.ConvertLineBreaks(data.LongName)),
                    new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataAboSpz, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat "Name" selects the column filled from LongName, not the ShortName
            // column filled from Bez.
            var result = new CsvFile
                             {
                                 Name = FileName,
                                 DisplayFormat = "Name",
                                 LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataAboSpz_C), cultures),
                                 Columns = new []
                                               {
                                                   new CsvColumn
                                                       {
                                                           // As in SeasonDataBuilder, the identity column has
                                                           // neither LocalizedNames nor a relation. Every other
                                                           // inline column takes its names from the record
                                                           // property that fills it, for example ZuAbo for
                                                           // SubscriptionId.
                                                           Name = IdentityColumnName,
                                                           DataType = CsvDataType.Int
                                                       },
                                                   new CsvColumn
                                                   {
                                                       Name = "SubscriptionId",
                                                       DataType = CsvDataType.Int,
                                                       LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAboSpz>(a=> a.ZuAbo, cultures),
                                                       Relations = new[] { new CsvRelation { CsvFile = "subscriptions.csv", Column = "SubscriptionId" } }
                                                   },
                                                   new CsvColumn
                                                   {
                                                       Name = "SeasonId",
                                                       DataType = CsvDataType.Int,
                                                       LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAboSpz>(a=> a.SpzNr, cultures),
                                                       Relations = new[] { new CsvRelation { CsvFile = "seasons.csv", Column = "SeasonId" } }
                                                   },
                                                   new CsvColumn
                                                       {
                                                           Name = "ShortName",
                                                           DataType = CsvDataType.String,
                                                           LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAboSpz>(a=> a.Bez, cultures),
                                                       },
                                                   new CsvColumn
                                                       {
                                                           Name = "Name",
                                                           DataType = CsvDataType.String,
                                                           LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAboSpz>(a=> a.LongName, cultures)
                                                       },
                                                   ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                                                   ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                                               }
                             };

            // Only the SubscriptionId and SeasonId columns carry relations, so these are the two
            // cross-file links this metadata declares.
            return result;
        }
    }
}
