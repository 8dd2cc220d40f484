using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Selects repertoire entries for ts_DataBesRepertoire_C: of roles owned by groups of the module, of performance productions only, of the production and person, of the persons and productions (what is not set does not narrow).</summary>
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
