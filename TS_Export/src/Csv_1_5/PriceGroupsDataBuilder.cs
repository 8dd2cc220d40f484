// PriceGroupsDataBuilder of CSV export 1.5, taken over from the one of 1.9; CSV export 1.6, 1.7, 1.8 use it too.
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_5
{
    /// <summary>
    /// Turns one price group record of type ts_DataPreise into a CSV row with five columns: id,
    /// short name, name, and last-modified date and user. CsvExport loads the price groups for the
    /// export period and writes the rows to pricegroups.csv.
    /// </summary>
    public class PriceGroupsDataBuilder : CsvDataBuilder<ts_DataPreise>
    {
        public const string FileName = "pricegroups.csv";

        /// <summary>
        /// Names the first column, which holds the price group number PreisNr.
        /// </summary>
        public const string IdentityColumnName = "PriceGroupId";

        /// <summary>
        /// Short name and name both go through ConvertLineBreaks, as the genre name does.
        /// </summary>
        protected override Tuple<string, Func<ts_DataPreise, object>>[] InitializeFunctions()
        {
            return new[]
            {
                new Tuple<string, Func<ts_DataPreise, object>>(IdentityColumnName, data => data.PreisNr),
                new Tuple<string, Func<ts_DataPreise, object>>("ShortName", data => data.ShortName.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPreise, object>>("Name", data => data.Name.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPreise, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataPreise, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            };
        }

    }
}
