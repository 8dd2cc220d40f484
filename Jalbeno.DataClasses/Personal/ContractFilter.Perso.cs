using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ContractFilter
    {
        /// <summary>Contracts placed in a work area of the department.</summary>
        public ts_DataDienstplanArten Department { get; set; }

        /// <summary>Contracts placed in a work area of one of the departments.</summary>
        public IEnumerable<ts_DataDienstplanArten> Departments { get; set; }

        /// <summary>Contracts placed in one of the work areas.</summary>
        public IEnumerable<ts_DataArbeitsbereich> Workareas { get; set; }

        /// <summary>Department and work area conditions count the main work area of a contract only.</summary>
        public bool OnlyMainDepartment { get; set; }

        /// <summary>Contracts of the persons.</summary>
        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        /// <summary>Contracts of module groups of the module (none: any).</summary>
        public ts_Module? Modul { get; set; }

        /// <summary>Keeps cancelled contracts; contracts have no cancelled state in this database, so the value changes nothing yet.</summary>
        public bool WithCanceled { get; set; } = true;

        /// <summary>The order of the contracts (default: by person, then start).</summary>
        public ContractOrder ContractOrder { get; set; }
    }

    /// <summary>Orders of contracts in ts_DataPersContract_C.</summary>
    public enum ContractOrder
    {
        /// <summary>By person, then by start.</summary>
        Default = 0,
        /// <summary>The latest start first (contracts without start last).</summary>
        Newest = 1
    }
}
