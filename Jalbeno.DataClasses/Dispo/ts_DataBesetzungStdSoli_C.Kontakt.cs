using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStdSoli_C
    {
        /// <summary>Loads the persons of all entries with one query into the session cache (withRoles: their roles too).</summary>
        public void LoadPersons(bool withRoles)
        {
            TsDBA connection = Global.ts_evt.aktConnection;
            ts_DataPersonal_C.LoadIntoCache(connection, this.SelectMany(s => new[] { s.PersNr1, s.PersNr2, s.PersNr3, s.PersNr4 }));
            if (withRoles)
                this.Select(s => s.BesetzungStd).ToList();
        }
    }
}
