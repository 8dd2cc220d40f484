using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms.Controls;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The contract types of a module to filter by; a node's name is the type's number.</summary>
    public class ctrlPersContractTypeTreeView : ctrlTreeView
    {
        /// <summary>Shows the ensemble's types (kind Ensemble) under a node of their own.</summary>
        public bool NodeEnsembleVisible { get; set; }

        /// <summary>Shows a node for persons without contract (it selects no type).</summary>
        public bool NodeNoContractVisible { get; set; }

        /// <summary>The checked types; null when none is checked.</summary>
        public IEnumerable<ts_DataPersContractType> ContractTypes
        {
            get { return CheckedItems<ts_DataPersContractType>(); }
        }

        /// <summary>Fills the tree with the contract types of the module.</summary>
        public void FillContractTypes(ts_Module module)
        {
            treeView.Nodes.Clear();
            List<ts_DataPersContractType> types = new ts_DataPersContractType_C(ts_evt.aktConnection).Where(t => t.Module == module).ToList();
            TreeNodeCollection ensemble = treeView.Nodes;
            if (NodeEnsembleVisible && types.Any(t => t.VArt == ts_DataPersContractType.ts_VArt.Ensemble))
            {
                TriStateTreeNode node = new TriStateTreeNode(Jalbeno.Core.Forms.Properties.Resources.FilterTree_Ensemble) { Name = "Ensemble", IsContainer = true };
                treeView.Nodes.Add(node);
                ensemble = node.Nodes;
            }
            foreach (ts_DataPersContractType type in types)
            {
                (type.VArt == ts_DataPersContractType.ts_VArt.Ensemble ? ensemble : treeView.Nodes).Add(new TreeNode(type.Name) { Name = type.VorlagenId.ToString(), Tag = type });
            }
            if (NodeNoContractVisible)
                treeView.Nodes.Add(new TreeNode(Jalbeno.Core.Forms.Properties.Resources.FilterTree_WithoutContract) { Name = "0" });
        }
    }
}
