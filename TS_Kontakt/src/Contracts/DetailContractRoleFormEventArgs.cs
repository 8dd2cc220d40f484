using System;
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts
{
    /// <summary>
    /// Asks the page of a <see cref="SalaryControl" /> for the dialog that adds a fee to the contract
    /// (ContractRole null) or edits the fee ContractRole; the page sets EditForm.
    /// </summary>
    public class DetailContractRoleFormEventArgs : EventArgs
    {
        public DetailContractRoleFormEventArgs(ts_DataPersContract contract, ts_DataPersContractRolle contractRole)
        {
            Contract = contract;
            ContractRole = contractRole;
        }

        /// <summary>The contract of the fee.</summary>
        public ts_DataPersContract Contract { get; private set; }

        /// <summary>The fee to edit; null when a new one is to be added.</summary>
        public ts_DataPersContractRolle ContractRole { get; private set; }

        /// <summary>The dialog that adds or edits the fee; it saves the fee and ends with OK.</summary>
        public Form EditForm { get; set; }
    }
}
