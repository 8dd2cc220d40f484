using System;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>What a list of contracts shows of a contract.</summary>
    public interface IContractInformation
    {
        ts_DataPersContract ContractData { get; }

        ts_DataPersonal Person { get; }

        DateTime? Von { get; }

        Zeitraum Period { get; }

        ts_DataGroup ModulGruppe { get; }

        ts_DataPersContractDetail ContractDetail { get; }

        string SortKey { get; }

        /// <summary>What else the list shows of the contract (its main work area and roles).</summary>
        string GetAdditionalContractInformation();
    }
}
