/*
 * Exports ts_DataRolleLeitung records as CSV rows holding RollenLtgID, the Rolle text and the
 * last-modification date and user.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class LeadingTeamDataBuilder : CsvDataBuilder<ts_DataRolleLeitung>
    {
        protected override Tuple<string, Func<ts_DataRolleLeitung, object>>[] InitializeFunctions()
        {
            // The lambdas for the two LastModified columns name their parameter production, but it
            // is still the ts_DataRolleLeitung record being exported. The Rolle text passes
            // through ExportHelper.ConvertLineBreaks like the name columns of the other builders.
            return new[]
                       {
                           new Tuple<string, Func<ts_DataRolleLeitung, object>>("LeadingTeamId", data => data.RollenLtgID),
                           new Tuple<string, Func<ts_DataRolleLeitung, object>>(
                               "RoleName", data => ExportHelper.ConvertLineBreaks(data.Rolle)),
                           new Tuple<string, Func<ts_DataRolleLeitung, object>>(
                               "LastModifiedOn",
                               production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                           new Tuple<string, Func<ts_DataRolleLeitung, object>>(
                               "LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
                       };
        }
    }
}
