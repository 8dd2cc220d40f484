// ModuleGroupDataBuilder of CSV export 1.6, taken over from the one of 1.9; CSV export 1.7, 1.8 use it too.
namespace Jalbeno.Export.Csv_1_6
{
    using System;
    using System.Globalization;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Security;
    using Jalbeno.Export.Csv;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Csv.MetaData;

    /// <summary>
    /// Maps each module group to six columns in the order listed below; the 1.7 builder derives
    /// from this class unchanged, so a column change here alters both layouts.
    /// </summary>
    public class ModuleGroupDataBuilder : CsvDataBuilder<ts_DataGroup>
    {
        public const string FileName = "modulegroups.csv";
        /// <summary>
        /// Header of the first column, which holds GruppeID.
        /// </summary>
        public const string IdentityColumnName = "ModuleGroupId";

        protected override Tuple<string, Func<ts_DataGroup, object>>[] InitializeFunctions()
        {
            // ModuleId and ModuleName are the same Modul value formatted twice, with "d" and "g".
            // LastModifiedBy is resolved to a user name rather than the raw UserModified value.
            return new[]
           {
               new Tuple<string, Func<ts_DataGroup, object>>(
                   IdentityColumnName,
                   data => data.GruppeID),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "Name",
                   data => data.Name.ConvertLineBreaks()),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "ModuleId",
                   data => data.Modul.ToString("d")),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "ModuleName",
                   data => data.Modul.ToString("g")),

               new Tuple<string, Func<ts_DataGroup, object>>(
                   "LastModifiedOn",
                   data => data.LastModified.GetInvariantLongDate()),

               new Tuple<string, Func<ts_DataGroup, object>> (
                   "LastModifiedBy",
                   data => data.UserModified.GetUserName()),
           };
        }

    }
}
