/*
 * Builds the contact export dialog: a reflection-driven tree of exportable properties for the
 * assigned records, an ordered list of chosen columns, a checklist of additional characteristic
 * types, and the export trigger. Setting ExportData fills the tree root and the default columns,
 * then the characteristic list; tree nodes are populated lazily when expanded. Columns reach the
 * list by double-click or drag from the tree, and are reordered or removed by dragging within the
 * list or with Delete. The start button turns the format radio buttons, file name, columns and
 * checked characteristics into one export table and writes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export.FlexExport;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Kontakt.Forms
{
	/// <summary>
	/// Zusammenfassung für frmKontaktExport.
	/// </summary>
	public partial class frmKontaktExport : Form
	{
		/// <summary>
		/// Records to export; null until ExportData is set, and the tree, default columns and
		/// characteristic list all depend on it.
		/// </summary>
		private ts_DataPersonal[] m_exportData;
		/// <summary>
		/// When true, the characteristic list shows only types that occur in at least one exported
		/// record.
		/// </summary>
		private bool m_filtereZusatzmerkmale;
		private IMessageService m_messageService;

		/// <summary>
		/// Paths of the columns placed in the export list first, one per entry, via
		/// ExportItem.getExportItem.
		/// </summary>
		[Localizable(false)]
		private string[] exData = { ".Anrede", ".Titel", ".Nachname", ".Vorname", ".Adresse", ".Ansprache" };
		
		public frmKontaktExport()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

            // In the designer the constructor stops here, so no message service is resolved there.
            if (DesignUtilities.InDesignMode)
                return;

            m_messageService = Dependency.Resolve<IMessageService>(null);
		}

        private void frmKontaktExport2_Load(object sender, EventArgs e)
        {
            // When ExportData was already assigned before loading, its setter has filled the
            // characteristic list, so it is rebuilt here only in the other case; with null data
            // that just leaves the list empty.
            if (m_exportData == null)
            {
                // Zusatzmerkmal-Ansicht im gegebenfalls im Designer passiert schon, 
                //  an dieser Stelle nur wenn Export über LinkToExport fehlt.
                InitializeZusatzmerkmale();
            }
        }

        public ts_DataPersonal[] ExportData
        {
            get
            {
                return m_exportData;
            }
            // Order matters: the tree and default columns are built from the new data before the
            // characteristic list is rebuilt from it.
            set
            {
                m_exportData = value;
                initFormExportData();
                InitializeZusatzmerkmale();
            }
        }

        public bool FiltereZusatzmerkmale
        {
            get { return m_filtereZusatzmerkmale; }
            set
            {
                // Rebuilding clears the checklist and so drops any checks the user made, which is
                // why an unchanged value returns early.
                if (value == m_filtereZusatzmerkmale)
                    return;
                m_filtereZusatzmerkmale = value;
                InitializeZusatzmerkmale();
            }
        }

        /// <summary>
        /// Refills clbZusatzmerkmale from the cached characteristic types; with no export data the
        /// list stays empty.
        /// </summary>
        private void InitializeZusatzmerkmale()
        {
            clbZusatzmerkmale.Items.Clear();

            if (m_exportData != null)
            {
                var alleZusatzmerkmale = ts_evt.BasicCache.GetData_C<ts_DataPersZusatzTyp_C>(ts_BasicData.ZusatzmerkmalTypList);

                Jalbeno.DataClasses.Personal.ts_DataPersZusatzTyp[] zusatzmerkmale;
                if (!m_filtereZusatzmerkmale)
                {
                    zusatzmerkmale = alleZusatzmerkmale.ToArray();
                }
                else
                {
                    // Filtered case: walks every record's ZusatzDaten and collects each type once,
                    // in first-seen order. Example: cache types A, B, C; record 1 has B, record 2
                    // has A and B; the list becomes B, A, and once A, B and C have all been seen
                    // the remaining records are skipped.
                    var usedTypes = new Jalbeno.Framework.C5.HashSet<ts_DataPersZusatzTyp>();

                    var dictZusatzmerkmale = alleZusatzmerkmale.ToDictionary(t => t.PersZDTypID);
                    for (int i = 0; i < m_exportData.Length; i++)
                    {
                        if (dictZusatzmerkmale.Count == 0)
                            break;
                        var persZusatz = m_exportData[i].ZusatzDaten;
                        if (persZusatz != null && persZusatz.Count > 0)
                        {
                            for (int j = 0; j < persZusatz.Count; j++)
                            {
                                var typ = persZusatz[j].Typ;
                                if (!usedTypes.Contains(typ))
                                {
                                    // Removing by ID is what lets the early break above trigger;
                                    // usedTypes alone decides what is shown.
                                    dictZusatzmerkmale.Remove(typ.PersZDTypID);
                                    usedTypes.Add(typ);
                                }
                            }
                        }
                    }

                    // The array comes from usedTypes rather than the dictionary, so a type on a
                    // record is listed even if its ID is absent from the cache.
                    zusatzmerkmale = usedTypes.ToArray();
                }

                clbZusatzmerkmale.Items.AddRange(zusatzmerkmale);
            }
        }

        /// <summary>
        /// Serves two roles: with Node null it adds the root node for the given type; otherwise it
        /// replaces Node's children with one child per exportable property of type.
        /// </summary>
        private void addTreeNode(TreeView tw,TreeNode Node, System.Type type) 
        {	
			TreeNode newNode;
			string nodeName;
			string nodeText;
			if (Node == null)
			{
				newNode = new TreeNode();
				nodeName = type.Name;
				nodeText = type.Name;
				ExportItem tag = new ExportItem();
				// For an array type the tag describes the element type, so the root of a
				// ts_DataPersonal[] carries ts_DataPersonal.
				if(type.BaseType == typeof(System.Array))
				{
					tag.Type = type.UnderlyingSystemType.GetElementType();
				}
				else
				{
					tag.Type = type;
				}
				// A DataClassAttribute's PublishedName replaces the type name as node text and
				// column name.
				foreach(Attribute attr in tag.Type.GetCustomAttributes(true))
				{// Suchen nach DataClassAttribut auf der Klasse
					if(attr is DataClassAttribute)
					{
						nodeText=((DataClassAttribute)attr).PublishedName;
						tag.Spaltenname = nodeText;
					}
				}
				nodeText +=	tag.IsArray ? "[]" : "()";
				newNode.Name = nodeName;
				newNode.Text = nodeText.ToUpper();
				newNode.Tag = tag;
				// Empty placeholder child gives the root an expand glyph; expanding it triggers
				// BeforeExpand, which replaces the placeholder with real property nodes.
				newNode.Nodes.Add(new TreeNode());
				tw.Nodes.Add(newNode);
			}
			else
			{
				// Clearing first removes the placeholder and any children from an earlier
				// expansion, so repeated expansion does not duplicate nodes.
				Node.Nodes.Clear();
				System.Reflection.PropertyInfo[] pi = type.GetProperties();
				foreach(System.Reflection.PropertyInfo p in pi)
				{
					foreach(Attribute attr in p.GetCustomAttributes(true))
					{// Suchen nach BerichtsausgabeAttribut auf der Eigenschaft
						// Only properties whose BerichtsausgabeAttribute has Exportausgabe set
						// become nodes; the published name is the node text unless empty, then the
						// property name.
						if(attr is BerichtsausgabeAttribute &&
							((BerichtsausgabeAttribute)attr).Exportausgabe)
						{
							TreeNode neuKnoten;
							neuKnoten = new TreeNode();
							neuKnoten.Name = p.Name;
							neuKnoten.Text = ((BerichtsausgabeAttribute)attr).PublishedName !=
								string.Empty ?
								((BerichtsausgabeAttribute)attr).PublishedName : p.Name.ToString();
							ExportItem expItem = new ExportItem();
							expItem.PropertyName = p.Name;
							ExportItem exp = Node.Tag as ExportItem;
							if(exp != null)
							{
								// Each child carries a clone of its parent's ExportItem, so an
								// item dragged out keeps the chain of properties leading to it.
								expItem.ParentExportItem = (ExportItem)exp.Clone();
							}
							// string and int properties become leaf nodes; other property types
							// not matched by the branches below get no node.
							if(p.PropertyType == typeof(string))
							{
								expItem.Spaltenname = neuKnoten.Text;
								expItem.Type = p.PropertyType;
								neuKnoten.Tag = expItem;
								Node.Nodes.Add(neuKnoten);
							}
							else if(p.PropertyType == typeof(int))
							{
								expItem.Spaltenname = neuKnoten.Text;
								expItem.Type = p.PropertyType;
								neuKnoten.Tag = expItem;
								Node.Nodes.Add(neuKnoten);
							}
							else if(p.PropertyType.BaseType == typeof(ts_DataClass))
							{
								expItem.Spaltenname = neuKnoten.Text;
								expItem.Type = p.PropertyType;
								neuKnoten.Tag = expItem;
								neuKnoten.ForeColor = Color.Blue;
								neuKnoten.Nodes.Add(new TreeNode());
								Node.Nodes.Add(neuKnoten);
							}
							else if(p.PropertyType.BaseType == typeof(System.Array) &&
								p.PropertyType.UnderlyingSystemType.GetElementType().BaseType == typeof(ts_DataClass))
							{
								neuKnoten.Text += "[]";
								expItem.Spaltenname = neuKnoten.Text;
								expItem.Type = p.PropertyType.UnderlyingSystemType.GetElementType();
								neuKnoten.Tag = expItem;
								neuKnoten.ForeColor = Color.Blue;
								neuKnoten.Nodes.Add(new TreeNode());
								Node.Nodes.Add(neuKnoten);
							}
						}
					}
				}
			}
        
        }

		/// <summary>
		/// Rebuilds the tree from the current data and appends the default columns to the export
		/// list; returns whether data was present.
		/// </summary>
		private bool initFormExportData()
		{
			bool dataInitialized = false;
			tw_PropExport.Nodes.Clear();
			if (m_exportData != null)
			{
				addTreeNode(tw_PropExport, null, m_exportData.GetType());
				((ExportItem)tw_PropExport.Nodes[0].Tag).Spaltenname = string.Empty;
				dataInitialized = true;
			}
			else
			{
				dataInitialized = false;
			}
            foreach (string strExp in exData)
            {
                lb_PropExport.Items.Add(ExportItem.getExportItem(strExp, m_exportData));
            }
            return dataInitialized;
		}

		/// <summary>
		/// The start button is enabled whenever at least one column is listed; the red name hint
		/// shows while the name box is empty.
		/// </summary>
		private void enableExport()
		{
			lb_Exportname.Visible = txt_TabName.Text.Length <= 0;
			btn_StartExport.Enabled = lb_PropExport.Items.Count > 0;
		}

		/// <summary>
		/// Walks a dot-separated path through the tree: the first segment always maps to the root
		/// node whatever its text, each later segment is looked up by node Name among the current
		/// node's children. Expanding each node before the lookup is needed because children only
		/// exist after BeforeExpand has populated them. Example: "Root.A.B" expands the root, then
		/// A, then B, colours A and B red and appends the marker to B's text; a segment not found
		/// leaves the walk on the current node.
		/// </summary>
		private void selectTreeNode(string PropertyPath)
		{
			TreeNode tnode = null;
			tw_PropExport.CollapseAll();
			if(PropertyPath.Length > 0)
			{
				string[] Pfad = PropertyPath.Split('.');
				for(int i = 0; i < Pfad.Length; i++)
				{
					if(i == 0)
					{
						if(tw_PropExport.Nodes.Count > 0)
						{
							tnode = tw_PropExport.Nodes[0];
							tnode.Expand();
						}
					}
					else
					{
						if(tnode.Nodes.ContainsKey(Pfad[i]))
						{
							tnode.Nodes[Pfad[i]].Expand();
							tnode = tnode.Nodes[Pfad[i]];
						}
						tnode.ForeColor = Color.Red;
					}
				}
				if (tnode != null)
					tnode.Text += " <=========";
			}
		}

		#region TreeView-Ereignissmethoden
		/// <summary>
		/// Selects the node under the cursor for any button; only a left press on a node that is
		/// not a data class starts a copy drag of its ExportItem, so expandable class nodes cannot
		/// become columns.
		/// </summary>
		private void tw_PropExport_MouseDown(object sender, MouseEventArgs e)
		{
			Point cPoint = ((TreeView)sender).PointToClient(Cursor.Position);
			TreeNode selectedNode = ((TreeView)sender).GetNodeAt(cPoint);
			((TreeView)sender).SelectedNode = selectedNode;
			if(e.Button == MouseButtons.Left)
			{
				if(((TreeView)sender).SelectedNode != null)
				{
					if(((TreeView)sender).SelectedNode.Tag != null)
					{
						if(!((ExportItem)((TreeView)sender).SelectedNode.Tag).IsDataClass)
						{
							if(this.DoDragDrop(((TreeView)sender).SelectedNode.Tag,
								DragDropEffects.Copy) == DragDropEffects.Copy)
							{
								this.Cursor = Cursors.Default;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Populates a data-class node's children just before it opens, replacing its placeholder.
		/// </summary>
		private void tw_PropExport_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(e.Node.Tag != null)
			{
				if(((ExportItem)e.Node.Tag).IsDataClass)
				{
					addTreeNode((TreeView)sender, e.Node, ((ExportItem)e.Node.Tag).Type);
				}
			}
		}

		/// <summary>
		/// Adds a clone to the column list, so several columns never share one ExportItem instance.
		/// </summary>
		private void tw_PropExport_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if(e.Node.Tag != null)
			{
				if(!((ExportItem)e.Node.Tag).IsDataClass)
				{
					lb_PropExport.Items.Add(((ExportItem)e.Node.Tag).Clone());
					enableExport();
				}
			}
		}
		#endregion  TreeView-Ereignismethoden

		#region ListView-Ereignismethoden
		/// <summary>
		/// Shows where the selected column comes from by expanding and marking its path in the
		/// tree.
		/// </summary>
		private void lb_PropExport_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if(lb_PropExport.SelectedItem != null)
			{
				selectTreeNode(((ExportItem)lb_PropExport.SelectedItem).FullPropertyName);
			}
		}		

		/// <summary>
		/// Dragging a clone means a drop on the list itself inserts a new item; the original is
		/// then removed when the result is Copy (the effect DragEnter sets) or None (dropped
		/// outside any target), so a drag within the list moves the column and a drag out of the
		/// form deletes it.
		/// </summary>
		private void lb_PropExport_MouseDown(object sender, MouseEventArgs e)
		{
			Point cPoint = ((ListBox)sender).PointToClient(Cursor.Position);
			((ListBox)sender).SelectedIndex = ((ListBox)sender).IndexFromPoint(cPoint);
			if(e.Button == MouseButtons.Left)
			{
				if(((ListBox)sender).SelectedItem != null)
				{
					object draggedItem = ((ListBox)sender).SelectedItem;
					switch (this.DoDragDrop(((ExportItem)((ListBox)sender).SelectedItem).Clone(),
						DragDropEffects.All))
					{
						case DragDropEffects.Copy:
							((ListBox)sender).Items.Remove(draggedItem);
							break;
						case DragDropEffects.None:
							((ListBox)sender).Items.Remove(draggedItem);
							break;
					}
					this.Cursor = Cursors.Default;
					enableExport();
				}
			}
		}

		/// <summary>
		/// Inserts before the item currently selected by DragOver, or appends when no item is under
		/// the cursor, then keeps the selection on the inserted item; an item the list already
		/// contains is ignored.
		/// </summary>
		private void lb_PropExport_DragDrop(object sender, DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(ExportItem)))
			{
				try
				{
					object droppedItem = e.Data.GetData(typeof(ExportItem));
					if (!lb_PropExport.Items.Contains(droppedItem))
					{
						if (lb_PropExport.SelectedIndex < 0)
						{
							lb_PropExport.Items.Add(droppedItem);
							lb_PropExport.SelectedIndex = lb_PropExport.Items.Count - 1;
						}
						else
						{
							int index = lb_PropExport.SelectedIndex;
							lb_PropExport.Items.Insert(lb_PropExport.SelectedIndex, droppedItem);
							lb_PropExport.SelectedIndex = index;
						}
						enableExport();
					}
				}
				catch
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		private void lb_PropExport_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		/// <summary>
		/// Tracks the cursor with the selection so DragDrop knows the insert position; below the
		/// last item IndexFromPoint gives -1 and the drop appends.
		/// </summary>
		private void lb_PropExport_DragOver(object sender, DragEventArgs e)
		{
			Point cPoint = ((ListBox)sender).PointToClient(Cursor.Position);
			((ListBox)sender).SelectedIndex = ((ListBox)sender).IndexFromPoint(cPoint);
		}

		/// <summary>
		/// After Delete the item above the removed one is selected; removing the first item leaves
		/// nothing selected.
		/// </summary>
		private void lb_PropExport_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
			{
				int index = lb_PropExport.SelectedIndex;
				lb_PropExport.Items.Remove(lb_PropExport.SelectedItem);
				if((index - 1) > -1)
				{
					lb_PropExport.SelectedIndex = index - 1;
				}
				enableExport();
			}
		}
		#endregion ListView-Ereignismethoden

		#region Export starten
		private void txt_TabName_TextChanged(object sender, EventArgs e)
		{
			enableExport();
		}

		/// <summary>
		/// Maps the checked radio button to an export format: 1 RTF, 2 CSV, 3 MDB, 4 XML, 5 HTML.
		/// </summary>
		private void btn_StartExport_Click(object sender, EventArgs e)
		{
			ITS_ExportTyp exportTyp;

			if (radioButton1.Checked)
			{
				exportTyp = new DataClassRTFExport();
			}
			else if (radioButton2.Checked)
			{
				exportTyp = new DataClassCSVExport();
			}
			else if (radioButton3.Checked)
			{
				exportTyp = new DataClassMDBExport();
			}
            else if (radioButton4.Checked)
            {
                exportTyp = new DataClassXMLExport();
            }
            else if (radioButton5.Checked)
            {
                exportTyp = new DataClassHTMLExport();
            }
            else // kein Exportformat ausgewählt
			{
				return;
			}

			string fileName = txt_TabName.Text.Trim();

			// An empty or relative name opens the save dialog pre-filled with that name, or
			// "export." plus the format's extension when empty; a rooted name is used directly
			// after confirming an overwrite of an existing file.
			if (fileName.Length == 0 || !Path.IsPathRooted(fileName))
			{
				// Die Datei wurde noch nicht im Suchdialog angegeben.
				// Der Saveas-Dialog wird angezeigt.
				SaveFileDialog saveFileDlg = new SaveFileDialog();
				saveFileDlg.FileName = fileName.Length > 0 ? fileName : "export." + exportTyp.FileExtention;
				saveFileDlg.DefaultExt = exportTyp.FileExtention;
				saveFileDlg.Title = frmKontaktExport_SR.SaveFileDialog_Title;
                saveFileDlg.Filter = exportTyp.FileFilter;
                if (saveFileDlg.ShowDialog() != DialogResult.OK)
					return;
                fileName = saveFileDlg.FileName;
            }
            else if (File.Exists(fileName))
            {
                var result = m_messageService.AskYesNoQuestion(string.Format(frmKontaktExport_SR.FileAlreadyExists_Message, fileName));
                if (result != MessageServiceResult.Yes)
                    return;
            }

            // Stays null only if WriteExportFile returns null; an exception reports the error and
            // returns before the result messages below.
            List<string> generatedFiles;

            // massenweise Daten ... warten lassen
            using (WaitCursor cur = new WaitCursor())
            {
				//Anlegen des DataClassExport-Objektes, das das Export-Format kennt
				TS_DataClassExport dataClassEx = new TS_DataClassExport(exportTyp, fileName);

				//Übertragen der Export-Spalten
				ExportItem[] exItems = new ExportItem[lb_PropExport.Items.Count];
				for (int i = 0; i < lb_PropExport.Items.Count; i++)
				{
					exItems[i] = (ExportItem)lb_PropExport.Items[i];
                }
				// Checked characteristics are passed in the checklist's checked order, with
				// rbZMWert choosing between value and presence output.
				Jalbeno.DataClasses.Personal.ts_DataPersZusatzTyp[] zusatzmerkmale = new Jalbeno.DataClasses.Personal.ts_DataPersZusatzTyp[clbZusatzmerkmale.CheckedItems.Count];
				for (int i = 0; i < clbZusatzmerkmale.CheckedItems.Count; i++)
					zusatzmerkmale[i] = (Jalbeno.DataClasses.Personal.ts_DataPersZusatzTyp)clbZusatzmerkmale.CheckedItems[i];
						
				// Hinzufügen des Export-Datensatzes mit
				// 1. den angeforderten Datensätzen
				// 2. Den Spalten der gewünschten Datensätze
				// 3. Dem Namen des Exports (Tabellenname)
				dataClassEx.Add_Export_Tabel(new TS_Export_Table(m_exportData, zusatzmerkmale, rbZMWert.Checked, exItems, txt_TabName.Text.Trim()));

				//Kontaktsperren können nachträglich, beim Schreiben der Datei, Datensätze ausschließen.
				//Hier werden diese Datensätze anhand der Kontaktsperren neu gemappt.
				//Dabei wird die Menge der Aufrufe für partielle Datensätze minimiert.
				try
				{
					dataClassEx.MakeExportDataSet();

					//Schreiben der Dateien
					generatedFiles = dataClassEx.WriteExportFile();
				}
				catch (Exception ex)
				{
                    m_messageService.ShowError(frmKontaktExport_SR.ExportFailed_Message, ex);
					return;
				}
            }

            if (generatedFiles != null)
            {
                m_messageService.ShowInformation(frmKontaktExport_SR.ExportFinnished_Message);
            }
            else
			{
                m_messageService.ShowWarning(frmKontaktExport_SR.ExportFailedUnknownReason_Message);
			}
		}
		#endregion Export starten

		private void btn_Abbruch_Click(object sender, EventArgs e)
		{
			this.Close();
		}	
	}
}
