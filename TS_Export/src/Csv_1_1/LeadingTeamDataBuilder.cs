/*
 * Supplies the CsvDataBuilder base with four named selectors for a ts_DataRolleLeitung record:
 * RollenLtgID as LeadingTeamId, the Rolle text as RoleName, and the modification date and user.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class LeadingTeamDataBuilder : CsvDataBuilder<ts_DataRolleLeitung>
    {
        protected override Tuple<string, Func<ts_DataRolleLeitung, object>>[] InitializeFunctions()
        {
            // The last two lambdas name their parameter production, but it is still the single
            // ts_DataRolleLeitung record passed in. Only Rolle goes through ConvertLineBreaks.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataRolleLeitung, object>>(
                           "LeadingTeamId", (data) => data.RollenLtgID),
                            Tuple.Create<string, Func<ts_DataRolleLeitung, object>>(
                           "RoleName", data => ExportHelper.ConvertLineBreaks(data.Rolle)),
                            Tuple.Create<string, Func<ts_DataRolleLeitung, object>>(
                           "LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)),
                            Tuple.Create<string, Func<ts_DataRolleLeitung, object>>(
                           "LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
                       };
        }
    }
}
