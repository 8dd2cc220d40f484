/*
 * Exports season records as seasons.csv, one row per ts_DataSpielzeit record, and describes that
 * file through metadata. InitializeFunctions supplies, for each column, a header name and a
 * selector that turns one record into a cell value. GetMetaData builds a CsvFile description that
 * lists the same six columns in the same order, with data types and per-culture display names. The
 * two lists are kept in step by hand, so a column added, renamed or moved in one must be changed
 * the same way in the other.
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
    public class SeasonDataBuilder : CsvDataBuilder<ts_DataSpielzeit>, ICsvMetaDataProvider
    {
        /// <summary>
        /// SeasonProductionDataBuilder and SeasonSubscriptionsDataBuilder refer to this file with
        /// the literal strings "seasons.csv" and "SeasonId", not with these constants. Renaming
        /// FileName or IdentityColumnName here therefore leaves their relations naming the old
        /// values.
        /// </summary>
        public const string FileName = "seasons.csv";

        public const string IdentityColumnName = "SeasonId";

        /// <summary>
        /// Only Name goes through ConvertLineBreaks. Start, End and LastModified go through
        /// GetInvariantLongDate, and the user comes from GetUserName applied to UserModified. SpzNr
        /// is the one value written exactly as the record returns it.
        /// </summary>
        protected override Tuple<string, Func<ts_DataSpielzeit, object>>[] InitializeFunctions()
        {
            return new []
            {
                new Tuple<string, Func<ts_DataSpielzeit, object>>(IdentityColumnName, season => season.SpzNr),
                new Tuple<string, Func<ts_DataSpielzeit, object>>("Name", season => ExportHelper.ConvertLineBreaks(season.Name)),
                new Tuple<string, Func<ts_DataSpielzeit, object>>("Start", season => ExportHelper.GetInvariantLongDate(season.Start)),
                new Tuple<string, Func<ts_DataSpielzeit, object>>("End", season => ExportHelper.GetInvariantLongDate(season.Ende)),
                new Tuple<string, Func<ts_DataSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                new Tuple<string, Func<ts_DataSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // DisplayFormat "Name" names the Name column declared below. The file's own localized
            // names come from the ts_DataSpielzeit_C type, while each column's names come from a
            // property expression on ts_DataSpielzeit.
            var result = new CsvFile
                             {
                                 Name = FileName,
                                 DisplayFormat = "Name",
                                 LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataSpielzeit_C), cultures),
                                 Columns = new[]
                                               {
                                                   new CsvColumn
                                                       {                                                           
                                                           // This is the only column declared inline without
                                                           // LocalizedNames; the date and audit columns come
                                                           // ready-made from ExportHelper.
                                                           Name = IdentityColumnName,
                                                           DataType = CsvDataType.Int
                                                       },
                                                   new CsvColumn
                                                       {
                                                           Name = "Name",
                                                           DataType = CsvDataType.String,
                                                           LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataSpielzeit>(s => s.Name, cultures)
                                                       },
                                                       ExportHelper.CreateDateCsvColumn<ts_DataSpielzeit>("Start", s => s.Start, cultures),
                                                       ExportHelper.CreateDateCsvColumn<ts_DataSpielzeit>("End", s => s.Ende, cultures),
                                                       ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                                                       ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                                               }
                             };

            // A new CsvFile is built on every call, so cultures passed to one call have no effect
            // on later ones.
            return result;
        }
    }
}
