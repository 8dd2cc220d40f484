using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContract
    {
        private int? m_salesTaxType;
        private bool m_salesTaxTypeLoaded;

        /// <summary>The end, or the end of the base period when the contract has none.</summary>
        public DateTime BisOrEndBase
        {
            get { return Bis ?? ts_DateTime.BaseDatePeriod.End; }
        }

        /// <summary>The sales tax kind of payments of the contract; none when not set.</summary>
        public int? SalesTaxType
        {
            get
            {
                if (!m_salesTaxTypeLoaded && !IsNew)
                {
                    object value = Connection.ExecuteScalar("SELECT SalesTaxType FROM PersContract WHERE ContractID = @p0", ContractID);
                    m_salesTaxType = value == null || value is DBNull ? (int?)null : Convert.ToInt32(value);
                    m_salesTaxTypeLoaded = true;
                }
                return m_salesTaxType;
            }
        }

        /// <summary>The person's full name, without the contract's description.</summary>
        public string PersonDisplayValueWithoutContractDescription
        {
            get { return Person == null ? string.Empty : Person.Fullname; }
        }

        /// <summary>Sets the work areas of the contract (ContractsPerso), the main one first.</summary>
        internal void SetContractsPerso(IEnumerable<ts_DataPersContractPerso> places)
        {
            m_contractsPerso = places.OrderByDescending(p => p.IsMainWorkArea).ThenBy(p => p.PersSort).ToList();
            m_contractsPerso.ForEach(p => p.Vertrag = this);
        }
    
        /// <summary>The productions of the roles whose fee period overlaps the period, each once.</summary>
        public IEnumerable<Jalbeno.DataClasses.Dispo.ts_DataStueck> GetAssignedProductions(Zeitraum period)
        {
            return ContractRolle.Where(r => r.Period.OverlapsWith(period))
                .Select(r => r.Production ?? (r.Role == null ? null : r.Role.Stueck)).Where(p => p != null).Distinct().ToList();
        }

        /// <summary>
        /// A production contract has fees for roles or productions: then the result succeeds with the
        /// parts (child productions) of those productions; a contract without them fails.
        /// </summary>
        public OperationResult<IEnumerable<Jalbeno.DataClasses.Dispo.ts_DataStueck>> IsProductionContract()
        {
            List<Jalbeno.DataClasses.Dispo.ts_DataStueck> productions = GetAssignedProductions().ToList();
            if (productions.Count == 0)
                return new OperationResult<IEnumerable<Jalbeno.DataClasses.Dispo.ts_DataStueck>>(false, "no production fees");
            return new OperationResult<IEnumerable<Jalbeno.DataClasses.Dispo.ts_DataStueck>>(
                productions.SelectMany(p => p.ProductionParts).Select(p => p.ChildProduction).Where(p => p != null).Distinct().ToList());
        }

        /// <summary>The fees of the kinds (RollenHistory: all fees, ordered by start).</summary>
        public IEnumerable<ts_DataPersContractRolle> GetFeeEntrys(ts_DataPersContractRolle.FeeEntryType types)
        {
            return ContractRolle.Where(r => (r.EntryType & types) != 0).OrderBy(r => r.Von ?? DateTime.MinValue).ToList();
        }
}
}
