/*
 * Builds the rows of activitysubscriptions.csv and describes that file for the CSV metadata.
 * InitializeFunctions turns each ts_DataAbo_Auff into four values, and GetMetaData declares the
 * same four columns in the same order, with data types and localized labels. The two key columns
 * relate to the files of ActivityDataBuilder and SeasonSubscriptionsDataBuilder, so each row links
 * an activity to a season subscription.
 */
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of activitysubscriptions.csv: which season subscription an activity belongs to.</summary>
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>, ICsvMetaDataProvider
    {
        public const string FileName = "activitysubscriptions.csv";

        protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
            // AuffNr and AboNr are written unchanged; LastModified goes through
            // GetInvariantLongDate and UserModified through GetUserName.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("ActivityId", data => data.AuffNr),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", data => data.AboNr),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

        /// <summary>
        /// Any number of cultures may be passed, including none, and the array goes unchanged to
        /// every ExportHelper call. The file label comes from the collection type
        /// ts_DataAbo_Auff_C, and the column labels come from properties of ts_DataAbo_Auff.
        /// </summary>
        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // The last two columns come from shared ExportHelper factories that match the
            // LastModifiedOn and LastModifiedBy pairs above. Renaming a column means changing it
            // both here and in InitializeFunctions.
            return new CsvFile
            {
                Name = FileName,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataAbo_Auff_C), cultures),
                Columns = new[]
                {
                    new CsvColumn { Name = "ActivityId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAbo_Auff>(a => a.AuffNr, cultures), Relations = new[] { new CsvRelation { CsvFile = ActivityDataBuilder.FileName, Column = ActivityDataBuilder.IdentityColumnName } } },
                    new CsvColumn { Name = "SeasonSubscriptionId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAbo_Auff>(a => a.AboNr, cultures), Relations = new[] { new CsvRelation { CsvFile = SeasonSubscriptionsDataBuilder.FileName, Column = SeasonSubscriptionsDataBuilder.IdentityColumnName } } },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };
        }
    }
}
