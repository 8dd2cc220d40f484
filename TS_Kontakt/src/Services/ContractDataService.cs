/*
 * Creates new contract and contract role objects through two data access objects. These objects
 * are built lazily on first use from ts_evt.aktConnection and -100, so the connection is read at
 * the first call rather than at construction.
 */
namespace Jalbeno.Kontakt.Services
{
    using DataClasses.Global;
    using DataClasses.Personal;

    using Jalbeno.Core.Interfaces;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Annotations;

    using System;

    [UsedImplicitly]
    public class ContractDataService : IContractDataService
    {
        #region Fields

        private readonly Lazy<ts_DataPersContractRolle_C> m_persContractRoleDal;
        private readonly Lazy<ts_DataPersContract_C> m_contractDal;
        #endregion Fields

        #region Constructors

        public ContractDataService()
        {
            m_persContractRoleDal = new Lazy<ts_DataPersContractRolle_C>(() => new ts_DataPersContractRolle_C(ts_evt.aktConnection,
                -100));
            m_contractDal = new Lazy<ts_DataPersContract_C>(() => new ts_DataPersContract_C(ts_evt.aktConnection,
                -100));
        }



        #endregion Constructors

        #region Methods

        public ts_DataPersContractRolle CreateNewContractRolle(ts_DataPersContract contract)
        {
            Requires.NotNull(contract, "contract");

            ts_DataPersContractRolle contractRole = m_persContractRoleDal.Value.GetNew();
            // Links the role both ways: it points to the contract and is added to the contract's
            // ContractRolle collection, so that collection must already exist.
            contractRole.PersContract = contract;
            contract.ContractRolle.Add(contractRole);
            return contractRole;
        }

        public ts_DataPersContract CreateNewContract()
        {
            return m_contractDal.Value.GetNew();
        }

        #endregion Methods
    }
}
