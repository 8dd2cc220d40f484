/*
 * Shows contracts as a two-level tree of checkable nodes, with one node per module and one child
 * per contract, and reports the active ones back. Every node's Tag holds an array of contracts: a
 * module node carries all contracts of its module, and a contract node carries only its own.
 * Contracts can therefore flatten any active node without telling the two levels apart. A
 * BeforeCheck handler keeps Perso contracts and contracts of other modules from being checked
 * together.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class PersonContractTree : ctrlTreeView
    {
        public PersonContractTree()
        {
            InitializeComponent();
        }

        public void Filltree([NotNull] IEnumerable<ts_DataPersContract> contracts, ts_Module preselect)
        {
            treeView.Nodes.Clear();
            // Each distinct module gets one parent node, and the preselected module starts with
            // its node and all its children checked. For example, contracts from modules A, A and
            // B with preselect A give a checked A node with two checked children, and an unchecked
            // B node with one child.
            foreach (var moduleGroup in contracts.GroupBy(n => n.ModulGruppe.Modul))
            {
                var parentNode = new TriStateTreeNode(moduleGroup.Key.ConvertToString())
                                     {
                                         Tag = moduleGroup.ToArray(),
                                         Checked = moduleGroup.Key == preselect,
                                         Name = "modul" + moduleGroup.Key.GetXmlEnum(),
                                         IsContainer = true
                                     };

                foreach (var contract in moduleGroup)
                {
                    var node = new TriStateTreeNode($"{contract.ContractType.Name.AddWithBrackets(contract.Period.ToString())}")
                                   {
                                       Tag = new[] { contract },
                                       Name = "contract" + contract.Value,
                                       Checked = moduleGroup.Key == preselect
                                   };

                    parentNode.Nodes.Add(node);
                }

                treeView.Nodes.Add(parentNode);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public IList<ts_DataPersContract> Contracts
        {
            [NotNull]
            get
            {
                IList<ts_DataPersContract> result = new List<ts_DataPersContract>();
                // Flattens the Tag arrays of the active nodes into one new list, which is empty
                // rather than null when nothing is active.
                foreach (TreeNode node in ActiveNodes)
                {
                    foreach (var contracts in (ts_DataPersContract[])node.Tag)
                    {
                        result.Add(contracts);
                    }
                }
                return result;
            }
            [CanBeNull]
            set
            {
                // Null is passed on to ActiveNodeNames unchanged; otherwise each contract becomes
                // a node name built from "contract" and its VertragsNr.
                if (value == null)
                {
                    ActiveNodeNames = null;
                    return;
                }

                ActiveNodeNames = value.Select(n => "contract" + n.VertragsNr).ToList();
            }
        }

        public override string ActiveNoteCaptions
        {
            get
            {
                if (treeView.Nodes.Count == 0)
                    return Resources.PersonContractTree_NoContract_Caption;
                
                // For example, three active contracts give the selected-contracts caption
                // formatted with 3.
                int activeCount = Contracts.Count;
                if (activeCount == 0)
                    return Resources.PersonContractTree_NoSelectedContract_Caption;

                return string.Format(Resources.PersonContractTree_SelectedContracts_Caption, activeCount);
            }
        }

        private void treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag == null)
                return;

            // The first contract of the clicked node decides the side; all contracts under one
            // node share a module because Filltree groups them that way.
            bool isPerso = ((ts_DataPersContract[])e.Node.Tag).First().ModulGruppe.Modul == ts_Module.Perso;

            // Only top-level module nodes are visited here. BeforeCheck fires before both checking
            // and unchecking, so any module node on the other Perso side is cleared in either
            // case.
            foreach (TriStateTreeNode node in treeView.Nodes.Cast<TriStateTreeNode>())
            {
                if (node.Tag != null && ((ts_DataPersContract[])node.Tag).Any(n => (n.ModulGruppe.Modul == ts_Module.Perso) != isPerso))
                {
                    node.Checked = false;
                }
            }
        }

    }
}
