using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The contracts to choose from (each with its person and contract number); a node's name is the contract's key.</summary>
    public class ctrlContractTreeView : FilterTreeView
    {
        private IEnumerable<ts_DataPersContract> m_contracts = Enumerable.Empty<ts_DataPersContract>();
        private Zeitraum m_period;
        private ContractTreeGrouping m_grouping;

        /// <summary>The checked contracts.</summary>
        public IList<ts_DataPersContract> Contracts
        {
            get
            {
                List<ts_DataPersContract> contracts = CheckedNodes().Select(n => (ts_DataPersContract)n.Tag).ToList();
                return contracts.Count == 0 && !NoChecketItemsAsEmptyList ? null : contracts;
            }
        }

        /// <summary>Fills the tree with the contracts of the period; with checkAll every node starts checked.</summary>
        public void Fill(IEnumerable<ts_DataPersContract> contracts, Zeitraum period, bool checkAll)
        {
            m_contracts = contracts ?? Enumerable.Empty<ts_DataPersContract>();
            m_period = period;
            Refill();
            if (checkAll)
                ActiveNodeNames = m_contracts.Select(c => c.Value.ToString()).ToList();
        }

        /// <summary>Fills the tree with the contracts of the period, grouped by their departments or contract types.</summary>
        public void Fill(IEnumerable<ts_DataPersContract> contracts, Zeitraum period, ContractTreeGrouping grouping)
        {
            m_grouping = grouping;
            Fill(contracts, period, false);
        }

        /// <summary>The names of the checked contracts' persons.</summary>
        public string GetCaption()
        {
            return CheckedNodesText;
        }

        protected override void Fill()
        {
            foreach (ts_DataPersContract contract in m_contracts)
            {
                string text = contract.PersonName + " (" + contract.Value + ")";
                if (m_grouping == ContractTreeGrouping.Tree)
                    AddNode(contract.ContractPerso == null || contract.ContractPerso.Arbeitsbereich == null ? string.Empty : contract.ContractPerso.Arbeitsbereich.DienstplanArten.Name, contract.Value.ToString(), text, contract);
                else if (m_grouping == ContractTreeGrouping.TreeContractType)
                    AddNode(contract.ContractType == null ? string.Empty : contract.ContractType.Name, contract.Value.ToString(), text, contract);
                else
                    AddNode(contract.Value.ToString(), text, contract);
            }
        }
    }
}
