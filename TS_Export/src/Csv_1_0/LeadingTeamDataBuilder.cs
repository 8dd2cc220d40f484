/*
 * Defines the CSV columns for leading-team role records. Each tuple pairs a column name with a
 * function that reads that column's value from one record. The role text has its line breaks
 * escaped, and the modification date is written as year-month-day or left blank for the default
 * date. A missing modifying user gives an empty cell.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
  public class LeadingTeamDataBuilder: CsvDataBuilder<ts_DataRolleLeitung>
  {
    protected override Tuple<string, Func<ts_DataRolleLeitung, object>>[] InitializeFunctions()
    {
      return new[]
               {
                 new Tuple<string, Func<ts_DataRolleLeitung, object>>
                 (
                   "LeadingTeamId", data => data.RollenLtgID
                 ),
                 new Tuple<string, Func<ts_DataRolleLeitung, object>>
                 (
                   "RoleName", data => ExportHelper.ConvertLineBreaks(data.Rolle)
                 ),
                 new Tuple<string, Func<ts_DataRolleLeitung, object>>
                 (
                   "LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)
                 ),
                 new Tuple<string, Func<ts_DataRolleLeitung, object>>
                 (
                   "LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified)
                 )
               };
    }
  }
}
