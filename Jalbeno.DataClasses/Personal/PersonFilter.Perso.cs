using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Personal
{
    public partial class PersonFilter
    {
        /// <summary>The persons with a contract in one of these departments during the Period (all periods without one); null for any.</summary>
        public IList<ts_DataDienstplanArten> Departments { get; set; }

        /// <summary>Of the persons with such a contract, the employees or the others (with Departments only).</summary>
        public EmployeeOrExtern EmployeeOrExtern { get; set; }

        /// <summary>The persons with one of these qualifications; null for any.</summary>
        public IList<ts_DataQualification> Qualifications { get; set; }
    }
}
