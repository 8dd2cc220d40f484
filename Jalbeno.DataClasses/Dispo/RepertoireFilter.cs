using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Selects repertoire entries: of roles owned by groups of the module, of performance productions only, of the persons and productions when set.</summary>
    public class RepertoireFilter
    {
        public ts_Module? Modul { get; set; }

        public bool OnlyPerformace { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        public IEnumerable<ts_DataStueck> Productions { get; set; }
    }
}
