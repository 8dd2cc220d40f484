/*
 * Outcome of a contract-date command: a success flag plus the dates it created.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    public class CreateContractDateResult
    {
        public bool Success { get; set; }

        public IEnumerable<ts_DataPersContractDate> ContractDates { get; set; }
    }
}
