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

        /// <summary>Contracts of module groups of the module (none or Null: any).</summary>
        public ts_Module? Modul { get; set; }
    }
}
