/*
 * Turns each ts_DataBesetzung record into five named export values that link an activity (AuffNr),
 * a role (RolleId) and a person (PersNr), plus modification data. The selectors are handed to the
 * CsvDataBuilder base.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
    {
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            // Unlike BasicCastDataBuilder, no lock flag is consulted here, so PersNr is exported
            // exactly as stored. Note that the export name is PersId, not PersonId.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataBesetzung, object>>(
                           "ActivityId", (data) => data.AuffNr),
                            Tuple.Create<string, Func<ts_DataBesetzung, object>>(
                           "RoleId", (data) => data.RolleId),
                            Tuple.Create<string, Func<ts_DataBesetzung, object>>(
                           "PersId", data => data.PersNr),
                            Tuple.Create<string, Func<ts_DataBesetzung, object>>(
                           "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                            Tuple.Create<string, Func<ts_DataBesetzung, object>>(
                           "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
