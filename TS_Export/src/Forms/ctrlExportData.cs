/*
 * Lets the user choose export columns by moving nodes between two tree views: the available tree
 * (tvVerfAttribute), built by reflection from ts_DataAuff and the related data classes marked for
 * export, and the selected tree (tvSelAttribute). Assigning Setting rebuilds the available tree,
 * then LoadExportDefinition moves the stored columns across. Buttons, double-clicks and
 * drag-and-drop all go through MoveNode, which inserts a clone of the node's ancestor path into
 * the target with InsertNode and removes the node, plus any ancestors it would leave empty, from
 * the source. OnBeforeSaving flattens the selected tree with GetExportDefinitionFromNode and syncs
 * the ts_DataPlan, ts_DataPlanSpalte and ts_DataPlanLayout records with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Extensions;
using Jalbeno.Core;
using System.ComponentModel;
using Jalbeno.Export.Properties;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Export.Forms
{
    public partial class ctrlExportData : UserControl, IExportSettingsPage
    {
        /// <summary>
        /// Export definition being edited; while it is null the trees stay empty and OnBeforeSaving
        /// writes nothing.
        /// </summary>
        private ts_DataPlanExport m_export;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Set by treeview_MouseDown when a node is double-clicked, then reset by the next
        /// treeview_BeforeExpand, which cancels that expand.
        /// </summary>
        private bool m_isDoubleClick;

        /// <summary>
        /// The message service is used only to report failed saves in SaveExportDefinition.
        /// </summary>
        public ctrlExportData(IMessageService messageService)
        {
            m_messageService = messageService;
            InitializeComponent();
        }

        #region button events

        private void btnWaehlen_Click(object sender, EventArgs e)
        {
            if (tvVerfAttribute.SelectedNode != null)
            {
                MoveNode(tvSelAttribute, tvVerfAttribute.SelectedNode);
            }
            // Clearing the selection means a second click moves nothing until the user picks a
            // node again.
            tvVerfAttribute.SelectedNode = null;
        }

        /// <summary>
        /// Moves the first root with its whole subtree; AddTreeNode builds the available tree under
        /// a single root, so this selects everything.
        /// </summary>
        private void btnAlleWaehlen_Click(object sender, EventArgs e)
        {
            if (tvVerfAttribute.Nodes.Count > 0)
            {
                MoveNode(tvSelAttribute, tvVerfAttribute.Nodes[0]);
            }
        }

        private void btnAlleAbwaehlen_Click(object sender, EventArgs e)
        {
            if (tvSelAttribute.Nodes.Count > 0)
            {
                MoveNode(tvVerfAttribute, tvSelAttribute.Nodes[0]);
            }
        }

        private void btnAbwaehlen_Click(object sender, EventArgs e)
        {
            if (tvSelAttribute.SelectedNode != null)
            {
                MoveNode(tvVerfAttribute, tvSelAttribute.SelectedNode);
            }
            tvSelAttribute.SelectedNode = null;
        }

        #endregion

        #region TreeView events

        /// <summary>
        /// double click on a node moves the node,
        /// but on ExpandAll causes node to immediatly expand and collapse
        /// Event handler disables this (probably .Net bug)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeview_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Only one expand is cancelled per double-click, because the flag is reset here.
            if (m_isDoubleClick)
            {
                m_isDoubleClick = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Merkt sich einen Doppelklick auf einen Knoten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeview_MouseDown(object sender, MouseEventArgs e)
        {
            // The second press of a double-click arrives with Clicks == 2; single clicks and other
            // buttons leave the flag untouched.
            if (e.Button != MouseButtons.Left || e.Clicks != 2)
                return;

            var tv = (TreeView)sender;
            var node = tv.GetNodeAt(e.X, e.Y);
            // A double-click on empty space does not set the flag, so no expand is suppressed
            // then.
            if (node != null)
            {
                m_isDoubleClick = true;
            }
        }

        private void tvVerfAttribute_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MoveNode(tvSelAttribute, e.Node);
        }

        private void tvSelAttribute_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MoveNode(tvVerfAttribute, e.Node);
        }

        private void treeview_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged TreeNode becomes the drag data that treeview_DragDrop reads back by its
            // type name.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void treeview_DragDrop(object sender, DragEventArgs e)
        {
            // Only TreeNode data is accepted; dropping a node onto its own tree does nothing,
            // because MoveNode returns early in that case.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                MoveNode((TreeView)sender, (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode"));
            }
        }

        private void treeview_DragEnter(object sender, DragEventArgs e)
        {
            // Move is allowed for any data; the type check happens only on drop.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Kopieren und verschieben der Knoten aus und zu der TreeView,
        /// mit erhalt von eltern knoten und anschliessender entfernung von leeren knoten.
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="moveNode"></param>
        private void MoveNode(TreeView tv, TreeNode moveNode)
        {
            // parentClone grows bottom-up into a detached copy of the path from the root to the
            // moved node. Example: for Name under Auftrag under root Akt, the first pass yields an
            // empty Auftrag copy holding a clone of Name, and the second pass an empty Akt copy
            // holding that.
            TreeNode parentClone = null;
            TreeNode node = moveNode;

            //if same treeview then return
            if (tv == moveNode.TreeView)
            {
                // Moving a node into the tree it already belongs to is a no-op.
                return;
            }

            if (node.Parent != null)
            {
                while (node.Parent != null)
                {
                    //separates the different path (with the same root) to several branches
                    TreeNode nodeParentClone = GetClearedParentNode(node);
                    if (parentClone == null)
                    {
                        // Only the first pass clones the moved node itself, its children included;
                        // later passes wrap the path built so far.
                        nodeParentClone.Nodes.Add((TreeNode)node.Clone());
                    }
                    else
                    {
                        nodeParentClone.Nodes.Add(parentClone);
                    }
                    parentClone = nodeParentClone;
                    node = node.Parent;
                }
            }
            else
            {
                // A root is cloned whole, children included, so the entire tree is inserted.
                parentClone = (TreeNode)node.Clone();
            }

            InsertNode(tv, parentClone);

            //remove the root which does not have children (Akt)
            if (moveNode.Parent != null)
            {
                // Climbs while the parent has this node as its only child, so the removal takes
                // the highest ancestor that would otherwise be left childless. Example: if Name is
                // Auftrag's only child and Akt has two children, Auftrag is removed and Akt stays.
                while (moveNode.Parent.Nodes.Count == 1)
                {
                    moveNode = moveNode.Parent;
                    if (moveNode.Parent == null)
                    {
                        break;
                    }
                }
            }
            moveNode.Remove();
        }

        /// <summary>
        /// fügt die moveNode in die gewünschte Treeview ein.
        /// </summary>
        private void InsertNode(TreeView target, TreeNode node)
        {
            // An empty target takes the cloned path unchanged.
            if (target.Nodes.Count == 0) // No Nodes
            {
                target.Nodes.Add(node);
                return;
            }
            bool found = false;
            //Zuerst wird die Treeview nach einem gleichen Node durchsucht.
            var nodes = target.Nodes.Find(node.Name, true);
            foreach (TreeNode moveTo in nodes)
            {
                //Ist der gesuchte Knoten die Wurzel
                if (moveTo.Level == 0 && moveTo.Level == node.Level)
                {
                    found = true;
                }
                //Ist der gesuchte Knoten weder die Wurzel noch ein Blatt
                else if (moveTo.Parent.Name == node.Parent.Name && moveTo.Level == node.Level)
                {
                    found = true;
                }

                if (found)
                {
                    // On a match the node itself is not added; its children are inserted one by
                    // one, which merges the new branch into the existing one.
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        InsertNode(target, node.Nodes[i]);
                    }
                    return;
                }
            }

            //Ansonsten wird der Knoten in die Hierarchie eingereiht.
            if (node.Parent == null)
            {
                // An unmatched root becomes another root of the target.
                target.Nodes.Add(node);
            }
            else
            {
                // The node is attached under the first node named like its parent; if no such node
                // exists, it is not added.
                var parentNodes = target.Nodes.Find(node.Parent.Name, true);
                if (parentNodes.Length > 0)
                {
                    parentNodes[0].Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// erstellt einen eltern knoten ohne unterknoten.
        /// als vorbereitung für ein einfügen in einen knoten.
        /// </summary>
        private TreeNode GetClearedParentNode(TreeNode node)
        {
            // For a root the node itself is returned, not a copy; MoveNode calls this only while
            // the node has a parent, so the copying branch applies there.
            var parentClone = node;
            if (parentClone.Parent != null)
            {
                parentClone = (TreeNode)parentClone.Parent.Clone();
                // Clone copies the child nodes, so they are cleared to leave room for just the
                // moved path.
                parentClone.Nodes.Clear();
            }
            return parentClone;
        }

        /// <summary>
        /// Die Treeview wird mit ihren möglichen Knoten und Unterknoten gefüllt,
        /// bis der Baum ausgereilzt ist.
        /// </summary>
        private void AddTreeNode(TreeView tv, TreeNode node, Type type)
        {
            // With no node, a root is created for the type; for array types the DataClassAttribute
            // is read from the element type, while Name and Tag keep the original type.
            if (node == null)
            {
                Type newType = type.BaseType == typeof (Array)
                    ? type.UnderlyingSystemType.GetElementType()
                    : type;
                var attrClass = newType.GetCustomAttribute<DataClassAttribute>(true);
                var nameNode = new TreeNode(attrClass.PublishedName) { Name = type.ToString(), Tag = type };
                // Placeholder child; the recursive call right after clears it and fills in the
                // real children.
                nameNode.Nodes.Add(new TreeNode());
                tv.Nodes.Add(nameNode);

                AddTreeNode(tv, nameNode, newType);
            }
            else
            {
                node.Nodes.Clear();
                var properties = type.GetProperties();
                foreach (var pi in properties)
                {
                    foreach (Attribute attr in pi.GetCustomAttributes(true))
                    {
                        var relAttr = attr as TableRelationAttribute;
                        // Each relation property flagged ForExport yields a table node for the
                        // related class, filled recursively before it is attached.
                        if (relAttr != null && relAttr.ForExport)
                        {
                            // Table nodes carry their Type in Tag; GetExportDefinitionFromNode
                            // uses a non-null Tag to tell tables from columns.
                            var attrClass = relAttr.DataClassType.GetCustomAttribute<DataClassAttribute>(true);
                            TreeNode newNode = new TreeNode()
                            {
                                Name = relAttr.DataClassType.ToString(),
                                Text = attrClass.PublishedName,
                                Tag = relAttr.DataClassType
                            };
                            AddTreeNode(tv, newNode, relAttr.DataClassType);
                            node.Nodes.Add(newNode);
                        }
                        var attrReport = attr as BerichtsausgabeAttribute;
                        // Properties with a non-empty report PublishedName become leaf column
                        // nodes named after the property, with no Tag.
                        if (attrReport != null && !string.IsNullOrEmpty(attrReport.PublishedName))
                        {
                            TreeNode newNode = new TreeNode()
                            {
                                Name = pi.Name,
                                Text = attrReport.PublishedName
                            };
                            node.Nodes.Add(newNode);
                        }
                    }
                }
            }
        }

        #endregion

        #region IExportSettingsPage properties

        public ts_DataPlanExport Setting
        {
            get { return m_export;}
            set 
            {
                // Work is done only when a different export is assigned; the old trees are cleared
                // first, so nodes from the previous export cannot mix in.
                if (m_export != value)
                {
                    if (m_export != null)
                    {
                        tvVerfAttribute.Nodes.Clear();
                        tvSelAttribute.Nodes.Clear();
                    }
                    m_export = value;
                    if (m_export != null)
                    {
                        // BeginUpdate and EndUpdate suspend redrawing while the whole available
                        // tree is built.
                        tvVerfAttribute.BeginUpdate();
                        AddTreeNode(tvVerfAttribute, null, typeof (ts_DataAuff));
                        tvVerfAttribute.ExpandAll();
                        tvVerfAttribute.EndUpdate();
                        LoadExportDefinition();
                    }
                }
            }
        }

        #endregion

        #region Speichern / Lesen der Export-Definition

        /// <summary>
        /// Lesen der Export-Definition
        /// </summary>
        private void LoadExportDefinition()
        {
            // A plan's Bemerkung holds a table node's Name (its type name), and a column's
            // Ueberschrift holds a column node's Name (the property name), as SaveExportDefinition
            // writes them.
            var colsClass = new ts_DataPlan_C(ts_evt.aktConnection, m_export);

            foreach (ts_DataPlan table in colsClass)
            {
                var nodes = tvVerfAttribute.Nodes.Find(table.Bemerkung, true);
                // Stored plans whose table no longer exists in the tree are skipped.
                if (nodes.Length == 0)
                    continue;

                var pColsClass = new ts_DataPlanSpalte_C(ts_evt.aktConnection, table);
                foreach (ts_DataPlanSpalte pCol in pColsClass)
                {
                    // Find searches the whole subtree of the first matching table node, so nested
                    // tables are searched too.
                    var pNodes = nodes[0].Nodes.Find(pCol.Ueberschrift, true);
                    if (pNodes.Length != 0)
                    {
                        MoveNode(tvSelAttribute, pNodes[0]);
                    }
                }
            }
            // Expands both trees and scrolls each to its first root after the moves.
            UpdateTreeViews();
        }

        /// <summary>
        /// Liest die Export-Definition aus den Knoten des Selektierten Elementes
        /// </summary>
        private List<List<string>> GetExportDefinitionFromNode(TreeNode node)
        {
            // Returns one list per table node: its Name, its Text, then the Names of its leaf
            // children. Nested tables come before their parent. Example: Akt with leaf Nr and
            // child Auftrag holding leaf Name gives [[Auftrag, text, Name], [Akt, text, Nr]].
            List<string> result = new List<string>();
            List<List<string>> hierarchyList = new List<List<string>>();
            if (node.Tag != null)
            {
                result.Add(node.Name);
                result.Add(node.Text);
                foreach (TreeNode child in node.Nodes)
                {
                    // A child with children is handled as a nested table; a childless child is
                    // recorded as a column.
                    if (child.Nodes.Count != 0)
                    {
                        List<List<string>> childResult = GetExportDefinitionFromNode(child);
                        foreach (List<string> list in childResult)
                        {
                            hierarchyList.Add(list);
                        }
                    }
                    else
                    {
                        result.Add(child.Name);
                    }
                }
            }
            else
            {
                // Reached only for a node without a Tag; SaveExportDefinition passes the root,
                // which always carries its Type.
                result.Add(node.Name);
            }

            hierarchyList.Add(result);
            return hierarchyList;
        }

        /// <summary>
        /// Speichern der Export-Definition
        /// </summary>
        private void SaveExportDefinition()
        {
            // With nothing selected, the method returns before deleting anything, so stored plans
            // are kept.
            if (tvSelAttribute.Nodes.Count <= 0)
                return;

            using (new WaitCursor())
            {
                var colsClass = new ts_DataPlan_C(ts_evt.aktConnection, m_export);
                // Only the first root of the selected tree is saved.
                List<List<string>> columnList = GetExportDefinitionFromNode(tvSelAttribute.Nodes[0]);

                /* Nicht mehr benötigte Einträge löschen */
                foreach (ts_DataPlan plan in colsClass)
                {
                    // Plans whose Bemerkung matches no table key in the selection are deleted.
                    bool result = columnList.Any(d => d[0] == plan.Bemerkung);
                    if (!result)
                    {
                        plan.Delete();
                    }
                }

                /* Benötigte Einträge erzeugen */
                foreach (List<string> table in columnList)
                {
                    var key = table[0];
                    string value = table[1];
                    // An existing plan is matched by export id and table key.
                    ts_DataPlan plan = colsClass.FirstOrDefault(p => p.PlanExportID == m_export.PlanExportID && p.Bemerkung == key);

                    if (plan == null)
                    {
                        plan = colsClass.GetNew();
                        plan.Bemerkung = key;
                        plan.Bezeichnung = value;
                        plan.PlanExportID = m_export.PlanExportID;
                        plan.Von = m_export.ExportPeriod.Start;
                        plan.Bis = m_export.ExportPeriod.End;
                        plan.OwnerId = 0;
                        string error;
                        // A failed save is shown and processing continues with the columns.
                        if (!plan.Save(out error))
                            m_messageService.ShowError(error, Resources.ctrlExportData_ErrorDialog_Caption);
                        // Index 0 holds the key and 1 the caption, so columns start at 2.
                        for (int c = 2; c < table.Count; c++)
                        {
                            var pColumnsClass = new ts_DataPlanSpalte_C(ts_evt.aktConnection, plan);
                            var column = pColumnsClass.GetNew();
                            column.PlanID = plan.PlanID;
                            column.Ueberschrift = table[c];

                            if (!column.Save(out error))
                                m_messageService.ShowError(error, Resources.ctrlExportData_ErrorDialog_Caption);

                            // Each column gets a layout record whose Inhalt is the column name and
                            // whose ColumnID is the column's SpalteID, which is why the column is
                            // saved first.
                            var pLayout = new ts_DataPlanLayout_C(ts_evt.aktConnection);
                            var trans = pLayout.GetNew();

                            trans.Inhalt = table[c];
                            trans.ColumnID = column.SpalteID;

                            if (!trans.Save(out error))
                                m_messageService.ShowError(error, Resources.ctrlExportData_ErrorDialog_Caption);
                        }
                    }
                    else
                    {
                        // The existing plan is refreshed with the current caption and export
                        // period.
                        plan.Bemerkung = key;
                        plan.Bezeichnung = value;
                        plan.PlanExportID = m_export.PlanExportID;
                        plan.Von = m_export.ExportPeriod.Start;
                        plan.Bis = m_export.ExportPeriod.End;
                        string error;
                        if (!plan.Save(out error))
                            m_messageService.ShowError(error, Resources.ctrlExportData_ErrorDialog_Caption);
                        var pColumnsClass = new ts_DataPlanSpalte_C(ts_evt.aktConnection, plan);

                        // Stored columns still selected are removed from the list and the others
                        // deleted, so only new columns remain from index 2. Example: list [T,
                        // text, A, B] with stored A and C deletes C and leaves B to add.
                        foreach (ts_DataPlanSpalte column in pColumnsClass)
                        {
                            if (table.Contains(column.Ueberschrift))
                            {
                                table.Remove(column.Ueberschrift);
                            }
                            else
                            {
                                column.Delete();
                            }
                        }

                        for (int c = 2; c < table.Count; c++)
                        {
                            // Columns are added only for names not already stored.
                            var column = pColumnsClass.GetNew();
                            column.Ueberschrift = table[c];
                            column.PlanID = plan.PlanID;

                            if (!column.Save(out error))
                                m_messageService.ShowError(error, Resources.ctrlExportData_ErrorDialog_Caption);

                            var pLayout = new ts_DataPlanLayout_C(ts_evt.aktConnection);
                            var trans = pLayout.GetNew();

                            trans.ColumnID = column.SpalteID;
                            trans.Inhalt = table[c];

                            if (!trans.Save(out error))
                                m_messageService.ShowError(error, Resources.ctrlExportData_ErrorDialog_Caption);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Aufklappen der Trees
        /// </summary>
        private void UpdateTreeViews()
        {
            // Expands all nodes and scrolls each tree to its first root, if it has one.
            tvVerfAttribute.ExpandAll();
            if (tvVerfAttribute.Nodes.Count > 0)
            {
                tvVerfAttribute.TopNode = tvVerfAttribute.Nodes[0];
            }
            tvSelAttribute.ExpandAll();
            if (tvSelAttribute.Nodes.Count > 0)
            {
                tvSelAttribute.TopNode = tvSelAttribute.Nodes[0];
            }
        }

        #region IExportSettingsPage Members

        public string Caption
        {
            // The page title comes from the resources.
            get { return Resources.ctrlExportData_PageCaption; }
        }

        public UserControl PageControl
        {
            get { return this; }
        }

        /// <summary>
        /// Closing is never cancelled by this page.
        /// </summary>
        public void OnBeforeClosing(CancelEventArgs args)
        {
        }

        public void OnBeforeSaving()
        {
            // Saving is skipped while no export is assigned.
            if (m_export != null)
            {
                SaveExportDefinition();
            }
        }

        /// <summary>
        /// Refresh requests are ignored; the trees change only when Setting is assigned.
        /// </summary>
        public void RequestRefresh()
        {
        }

        #endregion
    }
}
