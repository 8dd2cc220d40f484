/*
 * Turns each ts_DataBesetzungStdSoli record into Csv_1_2 export columns. The InitializeFunctions
 * override hands the CsvDataBuilder base an array of header names, each paired with a value
 * selector.
 */
using System;
using Jalbeno.Export.Csv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_2
{
    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        /// <summary>
        /// Every selector returns object, so numeric fields are boxed.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            return new[]
				{
					new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("RoleId", (data) => data.RolleID),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId1", (data) => data.IsPerson1Locked?0:data.PersNr1),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId2", (data) => data.IsPerson2Locked?0:data.PersNr2),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId3", (data) => data.IsPerson3Locked?0:data.PersNr3),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId4", (data) => data.IsPerson4Locked?0:data.PersNr4),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("SeasonId", (data) => data.SpzNr),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort", (data) => data.BesSort),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
				};
        }
    }
}
