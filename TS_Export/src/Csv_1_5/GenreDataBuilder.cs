// GenreDataBuilder of CSV export 1.5, taken over from the one of 1.9; CSV export 1.6, 1.7, 1.8 use it too.
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using System.Globalization;
    using Jalbeno.Core.Export;
	using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Turns one genre record of type ts_DataTyp into a CSV row with six columns: id, name, branch
    /// id, special flag, and last-modified date and user. CsvExport passes it only genres whose
    /// WorkTyp carries the Productions flag, and writes the rows to genres.csv.
    /// </summary>
    public class GenreDataBuilder : CsvDataBuilder<ts_DataTyp>
    {
        /// <summary>
        /// Matches the file name that CsvExport writes genres to as a literal.
        /// </summary>
        public const string FileName = "genres.csv";
        public const string IdentityColumnName = "GenreId";

        /// <summary>
        /// Each tuple pairs a column name with a function that reads that column's value from one
        /// genre record.
        /// </summary>
        protected override Tuple<string, Func<ts_DataTyp, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataTyp, object>>(
                    IdentityColumnName,
                    data => data.TypID),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "Name",
                    data => data.Name.ConvertLineBreaks()),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "BranchId",
                    data => data.SparteID),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "IsSpecial",
                    data => data.IsSpezialEvent.ConvertBoolToString()),
                
                new Tuple<string, Func<ts_DataTyp, object>>(
                    "LastModifiedOn",
                    data => data.LastModified.GetInvariantLongDate()),

                new Tuple<string, Func<ts_DataTyp, object>>(
                    "LastModifiedBy",
                    data => data.UserModified.GetUserName()),
            };
        }

    }
}
