using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>All work areas of the contract, the main one first.</summary>
        public IList<ts_DataPersContractPerso> ContracralviVia
        {
            get { return ContractsPerso; }
        }

        internal void SetContracralviVia(IEnumerable<ts_DataPersContractPerso> places)
        {
            m_contractsPerso = places.OrderByDescending(p => p.IsMainWorkArea).ThenBy(p => p.PersSort).ToList();
            m_contractsPerso.ForEach(p => p.Vertrag = this);
        }
    }
}
