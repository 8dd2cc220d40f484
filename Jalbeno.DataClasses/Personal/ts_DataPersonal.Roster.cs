using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal
    {
        /// <summary>The date of birth; null when not known.</summary>
        public DateTime? Birthday
        {
            get { return PersDetails == null ? null : PersDetails.Geburtsdatum; }
        }

        /// <summary>The contracts of the person.</summary>
        public List<ts_DataPersContract> Contracts
        {
            get { return new ts_DataPersContract_C(Connection, new ContractFilter { Persons = new[] { this } }); }
        }
    }
}
