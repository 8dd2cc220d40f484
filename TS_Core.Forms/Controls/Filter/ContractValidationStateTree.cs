using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The contract states to filter by; a node's name is the state's number.</summary>
    public class ContractValidationStateTree : ctrlTreeView
    {
        /// <summary>Fills the tree with the contract states.</summary>
        public void FillTree()
        {
            treeView.Nodes.Clear();
            foreach (ts_DataPersContractStatus state in new ts_DataPersContractStatus_C(ts_evt.aktConnection))
                treeView.Nodes.Add(new TreeNode(state.Name) { Name = state.VertragsStatusNr.ToString(), Tag = state });
        }

        /// <summary>The checked states; null when none is checked.</summary>
        public IEnumerable<ts_DataPersContractStatus> State
        {
            get { return CheckedItems<ts_DataPersContractStatus>(); }
        }
    }
}
