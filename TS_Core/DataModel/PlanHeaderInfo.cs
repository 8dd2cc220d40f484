/*
 * A plain settable holder of the selection that a printed plan was made for, as shown in its
 * title. Every value is set freely by the caller, and the class neither checks nor derives
 * anything from them.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.DataModel
{
    /// <summary>What a plan was printed for, as its title shows it.</summary>
    public class PlanHeaderInfo
    {
        public ts_DataDienstplanArten Department { get; set; }

        public ts_DataStueck Production { get; set; }

        public ts_DataSpielzeit Season { get; set; }

        public Zeitraum Period { get; set; }

        public IEnumerable<ts_DataGroup> Owner { get; set; }

        public IEnumerable<ts_DataPersContractType> ContractTypes { get; set; }

        public PersonFilter.Sex Sex { get; set; }
    }
}
