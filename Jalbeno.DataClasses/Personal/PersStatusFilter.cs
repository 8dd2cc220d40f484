using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// Selects absences for ts_DataPersStatus_C: of a person or persons, touching a period, leaving
    /// out the keys of NoIds ("1, 3"), only of absent kinds, only public ones, of the persons of
    /// Contracts, of kinds counting for one of TimeAccounts; canceled ones only WithCanceled. What is
    /// not set does not narrow.
    /// </summary>
    public class PersStatusFilter
    {
        public ts_DataPersonal Person { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        public Zeitraum? Period { get; set; }

        public string NoIds { get; set; }

        public bool OnlyAbsent { get; set; }

        public bool OnlyPublic { get; set; }

        public bool WithCanceled { get; set; }

        public IEnumerable<ts_DataPersContract> Contracts { get; set; }

        public IEnumerable<Perso.ts_DataZeitkonten> TimeAccounts { get; set; }
    }
}
