using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractRolle
    {
        /// <summary>The number of the contract of the fee.</summary>
        internal int ContractIdValue
        {
            get { return m_contract == null ? m_contractId : m_contract.VertragsNr; }
        }

        /// <summary>Gives the fee its contract without linking it as a new fee.</summary>
        internal void SetContract(ts_DataPersContract contract)
        {
            m_contract = contract;
            m_contractId = contract.VertragsNr;
        }

        internal void SetContractDates(List<ts_DataPersContractDate> dates)
        {
            dates.ForEach(d => d.ContractRole = this);
            m_dates = dates;
        }

        /// <summary>The number of the fee.</summary>
        public int VRID
        {
            get { return ContractRolleId; }
        }

        /// <summary>A fee for a role or for a production.</summary>
        public bool IsRoleOrProductionFee
        {
            get { return IsRoleFee || ProductionId != null; }
        }

        /// <summary>The role or production and the period, as the fee is shown in lists.</summary>
        public string DisplayValue
        {
            get { return ToString(); }
        }

        /// <summary>The production of the fee: its own, or that of its role; null for a period fee.</summary>
        public ts_DataStueck GetProduction()
        {
            return Production ?? (Role == null ? null : Role.Stueck);
        }

        /// <summary>The role fees of the contract in the period of this (period) fee that have no fees of their own.</summary>
        public IList<ts_DataPersContractRolle> GetSynchronizeCandidates()
        {
            if (PersContract == null || IsRoleFee)
                return new List<ts_DataPersContractRolle>();
            return PersContract.ContractRolle.Where(r => r != this && r.IsRoleFee && Period.OverlapsWith(r.Period) && r.VstHonorar == 0 && r.ProbenHonorar == 0).ToList();
        }

        /// <summary>Takes over the fees and their kinds of payment from the period fee.</summary>
        public void SynchronizeWithPeriodFee(ts_DataPersContractRolle periodFee)
        {
            VstHonorar = periodFee.VstHonorar;
            VstAbrechnung = periodFee.VstAbrechnung;
            ProbenHonorar = periodFee.ProbenHonorar;
            ProbenAbrechnung = periodFee.ProbenAbrechnung;
            CoverFee = periodFee.CoverFee;
        }

        public override string ToString()
        {
            ts_DataStueck production = GetProduction();
            string name = IsRoleFee ? Rolle : production == null ? string.Empty : production.ToString();
            return string.IsNullOrEmpty(name) ? Period.ToString() : name + " (" + Period + ")";
        }
    }
}
