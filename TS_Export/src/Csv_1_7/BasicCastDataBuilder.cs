/*
 * Produces the CSV column definitions for ts_DataBesetzungStdSoli rows, with one column per field.
 * It uses explicit Tuple constructors instead of Tuple.Create. A locked person slot still gets its
 * column, but its value is masked.
 */
namespace Jalbeno.Export.Csv_1_7
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;

    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        protected override System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
    	    return new []
    	    {
    		    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("RoleId", x => x.RolleID),
    		    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId1", x => x.IsPerson1Locked ? 0 : x.PersNr1),
    		    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId2", x => x.IsPerson2Locked ? 0 : x.PersNr2),
    		    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId3", x => x.IsPerson3Locked ? 0 : x.PersNr3),
    		    new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId4", x => x.IsPerson4Locked ? 0 : x.PersNr4),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("SeasonId", x => x.SpzNr),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort", x => x.BesSort),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", x => ExportHelper.GetInvariantLongDate(x.LastModified)),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", x => ExportHelper.GetUserName(x.UserModified))
    	    };
        }
    }
}
