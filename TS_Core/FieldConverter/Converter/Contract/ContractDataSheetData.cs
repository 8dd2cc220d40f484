using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.FieldConverter.Converter.Contract
{
    /// <summary>What the data sheet of a contract is filled from: the contract and its formula results per season.</summary>
    public class ContractDataSheetData
    {
        public ts_DataPersContract Contract { get; set; }

        public IList<SeasonsData> SeasonsData { get; set; }
    }
}
