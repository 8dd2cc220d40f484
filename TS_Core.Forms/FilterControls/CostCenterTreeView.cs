using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.Framework.Forms.Controls;

namespace Jalbeno.Core.Forms.FilterControls
{
    /// <summary>The cost centres to filter by, as their tree (ParentId); a node's name is the centre's number.</summary>
    public class CostCenterTreeView : ctrlTreeView
    {
        private const string WithoutCostCenterName = "-1";

        /// <summary>Fills the tree with the cost centres.</summary>
        public void FillTree(IEnumerable<ts_DataCostCenter> costCenters)
        {
            treeView.Nodes.Clear();
            List<ts_DataCostCenter> all = costCenters.ToList();
            HashSet<int> ids = new HashSet<int>(all.Select(c => c.CostCenterId));
            foreach (ts_DataCostCenter root in all.Where(c => c.ParentId == null || !ids.Contains(c.ParentId.Value)))
                treeView.Nodes.Add(CreateNode(root, all));
        }

        /// <summary>Fills the tree with the cost centres a group of the module owns.</summary>
        public void FillTree(ts_Module module)
        {
            FillTree(ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).Where(c => c.OwnerGroups.Any(g => g.Modul == module)));
        }

        /// <summary>Adds the node for positions without cost centre.</summary>
        public void AddMiscNote()
        {
            treeView.Nodes.Add(new TreeNode(Jalbeno.Core.Forms.Properties.Resources.FilterTree_WithoutCostCenter) { Name = WithoutCostCenterName });
        }

        /// <summary>The checked cost centres; null when none is checked.</summary>
        public IList<ts_DataCostCenter> CostCenters
        {
            get { return CheckedItems<ts_DataCostCenter>(); }
        }

        /// <summary>Whether the node for positions without cost centre is checked.</summary>
        public bool WithoutCostCenter
        {
            get { return ActiveNodes.Any(n => n.Name == WithoutCostCenterName); }
        }

        private static TreeNode CreateNode(ts_DataCostCenter costCenter, List<ts_DataCostCenter> all)
        {
            List<ts_DataCostCenter> children = all.Where(c => c.ParentId == costCenter.CostCenterId).ToList();
            TreeNode node = children.Count == 0 ? new TreeNode(costCenter.ToString()) : new TriStateTreeNode(costCenter.ToString()) { IsContainer = true };
            node.Name = costCenter.CostCenterId.ToString();
            node.Tag = costCenter;
            foreach (ts_DataCostCenter child in children)
                node.Nodes.Add(CreateNode(child, all));
            return node;
        }
    }
}
