// ProductionDataBuilder of CSV export 1.0, taken over from the one of 1.9; CSV export 1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8 use it too.
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_0
{
    /// <summary>
    /// Maps each ts_DataStueck record to the nine values of productions.csv.
    /// </summary>
    public class ProductionDataBuilder : CsvDataBuilder<ts_DataStueck>
    {
        public const string FileName = "productions.csv";

        /// <summary>
        /// Header of the key column. The first pair in InitializeFunctions uses this same constant,
        /// so the header and the constant always agree.
        /// </summary>
        public const string IdentityColumnName = "ProductionId";

        /// <summary>
        /// Text fields pass through ConvertLineBreaks, WebPublish through ConvertBoolToString,
        /// LastModified through GetInvariantLongDate and UserModified through GetUserName; Language
        /// is written as it is.
        /// </summary>
        protected override Tuple<string, Func<ts_DataStueck, object>>[] InitializeFunctions()
        {
            // GenreId is an empty string when Genre is null and TypID otherwise; the cast to
            // object gives both branches of the conditional one type.
            return new[]
            {
                new Tuple<string, Func<ts_DataStueck, object>>(IdentityColumnName, data => data.SNr),
                new Tuple<string, Func<ts_DataStueck, object>>("Title", data => data.Originaltitel.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataStueck, object>>("Writer", data => data.Komponist.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataStueck, object>>("Description", data => data.Description.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataStueck, object>>("Language", data => data.Language),
                new Tuple<string, Func<ts_DataStueck, object>>("GenreId", data => data.Genre == null ? (object)string.Empty : data.Genre.TypID),
                new Tuple<string, Func<ts_DataStueck, object>>("PublishInWeb", data => data.WebPublish.ConvertBoolToString()),
                new Tuple<string, Func<ts_DataStueck, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataStueck, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

    }
}
