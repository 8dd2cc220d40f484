/*
 * Exports ts_DataGroup records as CSV rows. Each row writes GruppeID, the name, Modul in two
 * formats and the last-modification date and user.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Security;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class ModuleGroupDataBuilder : CsvDataBuilder<ts_DataGroup>
    {
        protected override Tuple<string, Func<ts_DataGroup, object>>[] InitializeFunctions()
        {
            // Modul is written twice. If it is an enum, format "d" gives its numeric value and "g"
            // its member name. A value with no defined name makes "g" fall back to the number too,
            // so an undefined value 42 would appear as 42 in both ModuleId and ModuleName.
            return new[]
                       {
                           new Tuple<string, Func<ts_DataGroup, object>>("ModuleGroupId", data => data.GruppeID),
                           new Tuple<string, Func<ts_DataGroup, object>>(
                               "Name", data => ExportHelper.ConvertLineBreaks(data.Name)),
                           new Tuple<string, Func<ts_DataGroup, object>>(
                               "ModuleId", data => data.Modul.ToString("d")),
                           new Tuple<string, Func<ts_DataGroup, object>>(
                               "ModuleName", data => data.Modul.ToString("g")),
                           new Tuple<string, Func<ts_DataGroup, object>>(
                               "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           new Tuple<string, Func<ts_DataGroup, object>>(
                               "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
