using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Personal
{
    public partial class PersonFilter
    {
        /// <summary>The persons with a contract of one of these types; null for any.</summary>
        public IEnumerable<ts_DataPersContractType> ContractTypes { get; set; }

        /// <summary>With ContractTypes, the persons without any contract too.</summary>
        public bool WithNoContract { get; set; }

        /// <summary>The one department of Departments; null for any.</summary>
        public ts_DataDienstplanArten Department
        {
            get { return Departments == null || Departments.Count != 1 ? null : Departments[0]; }
            set { Departments = value == null ? null : new List<ts_DataDienstplanArten> { value }; }
        }

        /// <summary>Only the persons whose birthday falls into the Period.</summary>
        public bool FilterWithBirthDay { get; set; }
    }
}
