using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Selects repertoire entries for ts_DataBesRepertoire_C: of roles of the performance only (of no count-down step), of the production and person, of the persons and productions (what is not set does not narrow; Modul narrows nothing, as the roles qualifications are given for belong to staff planning groups).</summary>
    public class RepertoireFilter
    {
        public ts_DataStueck Production { get; set; }

        public ts_DataPersonal Person { get; set; }

        public ts_Module? Modul { get; set; }

        public bool OnlyPerformace { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        public IEnumerable<ts_DataStueck> Productions { get; set; }
    }
}
