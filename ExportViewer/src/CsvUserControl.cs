/*
 * Loads CSV export data from a folder into a DataSet, lists its tables in a navigation bar, and
 * shows the chosen table in a DevExpress grid whose detail views follow the data relations. The
 * constructor creates the import helper and, only when the path holds valid data, resets state,
 * loads tables and relations, builds the navigation items and opens a first table. Clicking a
 * table link stores that link in the nav bar's Tag; RefreshGrid reads it to bind the grid, and
 * CustomizeView then localizes captions, formats date columns and puts lookup editors on
 * foreign-key and limited-value columns. UI culture and option changes from the parent form re-run
 * these steps, and detail views get the same customization when the grid registers them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Threading;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using ClassLibrary.Classes;
using ClassLibrary.Classes.ExtensionMethods;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JalbenoMessageBox = DevExpress.XtraEditors.XtraMessageBox;
using Jalbeno.Framework.Csv.MetaData;

namespace ClassLibrary
{
    public class CsvUserControl : ExportViewerUserControl
    {
        /// <summary>
        /// Group and find panel flags come only from the parent form's CsvOptionsChanged event, so
        /// both stay false until that event first fires.
        /// </summary>
        private bool m_showGroupPanel;
        private bool m_showFindPanel;

        /// <summary>
        /// Bound to the folder path; it builds the tables and relations that GetDataFromDataSource
        /// puts into m_dsImport.
        /// </summary>
        private CsvDataImportHelper m_csvDataSource;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExportViewer;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExportViewerLevelOne;
        private DevExpress.XtraNavBar.NavBarControl navBarExportViewer;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

        /// <summary>
        /// Reset must run before GetDataFromDataSource because it replaces m_dsImport with a new
        /// DataSet. The RefreshGrid call here returns at once because the nav bar Tag is still
        /// null; the grid is first bound when the start link is clicked.
        /// </summary>
        public CsvUserControl(string dataSourcePath, ExportViewer parentForm)
            : base(parentForm)
        {
            InitializeComponent();

            m_parentForm.UICultureChanged += new ExportViewer.UICultureChangedEventHandler(m_parentForm_UICultureChanged);
            m_parentForm.CsvOptionsChanged += new ExportViewer.CsvOptionsChangedEventHandler(m_parentForm_CsvOptionsChanged);

            m_csvDataSource = new CsvDataImportHelper(dataSourcePath);

            // When the path holds no valid data the control stays empty, with no groups and no
            // grid binding.
            HasValidData = m_csvDataSource.PathContainsValidData;

            if (HasValidData)
            {
                Reset();
                GetDataFromDataSource();
                Dock = DockStyle.Fill;

                CreateNavBarItems();
                RefreshGrid();

                // Opens the first table of the first group so a table is on screen at start-up;
                // when the common group is empty, the prefixed group is used instead.
                var startGroup = navBarExportViewer.Groups[0].VisibleItemLinks.Count > 0 ? navBarExportViewer.Groups[0] : navBarExportViewer.Groups[1];
                // Guards the case where neither group got a table; the click raises LinkClicked,
                // which stores the link and binds the grid.
                if (startGroup.VisibleItemLinks.Count > 0)
                {
                    startGroup.VisibleItemLinks[0].PerformClick();
                }
            }
        }

        /// <summary>
        /// Stores both flags, then applies them to the views at once.
        /// </summary>
        private void m_parentForm_CsvOptionsChanged(object sender, CsvOptionsChangedEventArgs e)
        {
            m_showGroupPanel = e.CheckStateGroupPanel;
            m_showFindPanel = e.CheckStateFindPanel;

            AssignUserOptionsToViews();
        }

        private void m_parentForm_UICultureChanged(object sender, EventArgs e)
        {
            RefreshForm();
        }

        /// <summary>
        /// Rebinds the grid and then rebuilds the nav items, so a culture change re-localizes both
        /// the column captions and the table captions.
        /// </summary>
        private void RefreshForm()
        {
            RefreshGrid();
            RefreshNavBarItemList();
        }

        /// <summary>
        /// Relations are added last because they join tables that must already be in the DataSet.
        /// </summary>
        private void GetDataFromDataSource()
        {
            m_csvDataSource.CreateDataTablesFromCsvDataSource();
            m_csvDataSource.AddDataTablesToDataset(m_dsImport);
            m_csvDataSource.AddRelationsToTablesInDataSet(m_dsImport);
        }

        /// <summary>
        /// The item named ExportSettings is the single non-table link; every other link carries a
        /// table name in its Item.Tag.
        /// </summary>
        private void navBarExportViewer_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (e.Link.Item.Name == "ExportSettings")
            {
                // The settings file is expected next to the CSV files in the data source folder.
                var configPath = Path.Combine(m_csvDataSource.PathToDataSource, "exportSettings.txt");
                if (!File.Exists(configPath))
                {
                    JalbenoMessageBox.Show(Properties.Resources.CsvUserControl_NoSettingsFileFound, "jalbeno - Export Viewer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Opens the text file with the program the shell associates with it.
                Process.Start(configPath);
            }
            else
            {
                // The stored link is what RefreshGrid and RefreshNavBarItemList read to know the
                // current table.
                navBarExportViewer.Tag = e.Link;
                RefreshForm();
            }
        }

        /// <summary>
        /// Does nothing while no table is bound. The find panel setting goes only to the main view,
        /// while the group panel setting goes to every view in the grid's ViewCollection.
        /// </summary>
        private void AssignUserOptionsToViews()
        {
            if (gridControl.DataSource == null)
            {
                return;
            }

            gvExportViewer.OptionsFind.AlwaysVisible = m_showFindPanel;

            foreach (GridView view in gridControl.ViewCollection)
            {
                view.OptionsView.ShowGroupPanel = m_showGroupPanel;
            }
        }

        private void RefreshGrid()
        {
            var link = navBarExportViewer.Tag as NavBarItemLink;
            if (link == null)
            {
                return;
            }
            // Clearing the columns lets the grid create columns for the new table instead of
            // keeping those of the previous one.
            gvExportViewer.Columns.Clear();

            // The tag holds the table name set in CreateNavBarItems.
            var dataSourceTableName = link.Item.Tag;
            ChangeGridControlDataSource(dataSourceTableName.ToString());
            CustomizeView(gvExportViewer);

            gvExportViewer.OptionsView.ShowViewCaption = true;
            AssignUserOptionsToViews();
        }

        /// <summary>
        /// Marks the item of the current table red and all others black. The tags are compared as
        /// object references, so a match needs both to hold the same string instance, as they do
        /// when both come from the same table's TableName.
        /// </summary>
        private void ChangeItemLinkColor(object dataSourceName)
        {
            foreach (NavBarItem item in navBarExportViewer.Items)
            {
                var itemName = item.Tag;

                if (itemName == dataSourceName)
                {
                    item.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    item.Appearance.ForeColor = Color.Black;
                }
            }
        }

        private void ChangeGridControlDataSource(string dataSourceTableName)
        {
            // Setting null first makes the grid rebind even when the same table is chosen again.
            gridControl.DataSource = null;
            gridControl.DataSource = m_dsImport.Tables[dataSourceTableName];
        }

        private void Reset()
        {
            gvExportViewer.Columns.Clear();
            gridControl.DataSource = null;
            // A fresh DataSet drops all tables and relations from any earlier load.
            m_dsImport = new DataSet();
            navBarExportViewer.Groups.Clear();
        }

        /// <summary>
        /// Returns the relations in which the given table is the child, that is, the columns of
        /// that table that point into a parent table; only relations of type
        /// ExportViewerDataRelation are included.
        /// </summary>
        private IEnumerable<ExportViewerDataRelation> GetTableRelations(string dataSourceTableName)
        {
            return m_dsImport.Relations.OfType<ExportViewerDataRelation>().Where(r => r.ChildTable.TableName == dataSourceTableName);
        }

        /// <summary>
        /// Foreign-key columns get a lookup over the parent table first; columns whose metadata
        /// type has limited values then get a lookup over those values, which replaces the first
        /// editor if a column is both.
        /// </summary>
        private void ChangeDisplayMembers(GridView view)
        {
            var dataSourceTableName = view.GetUnderlyingTableName();
            var DataSourceTable = m_dsImport.Tables[dataSourceTableName];
            var relations = GetTableRelations(dataSourceTableName);

            GridColumn gColumn;

            foreach (var tableRelation in relations)
            {
                // Only the first child column of each relation is given a lookup editor.
                gColumn = view.Columns.Where(col => col.FieldName == tableRelation.ChildColumns[0].ColumnName).FirstOrDefault();
                EditColumnDisplayMember(gColumn, tableRelation);
            }

            foreach (DataColumnWithMetaData dColumn in DataSourceTable.Columns)
            {
                if (dColumn.ColumnMetaData != null && dColumn.ColumnMetaData.DataType != null && dColumn.ColumnMetaData.DataType.HasLimitedValues)
                {
                    gColumn = view.Columns.Where(col => col.FieldName == dColumn.ColumnName).FirstOrDefault();
                    EditColumnEnum(gColumn, dColumn.ColumnMetaData.DataType.AvailableValues);
                }
            }
        }

        /// <summary>
        /// Builds value/name pairs where the name is the localized name for the UI culture's
        /// two-letter language code, falling back to the raw value. For example, under de-DE the
        /// code is "de", and a value "A" with no German name is shown as "A".
        /// </summary>
        private void EditColumnEnum(GridColumn gColumn, NamedValue[] namedValues)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;

            var input = namedValues.Select(nv =>
                {
                    var value = nv.Value;
                    var name = nv.LocalizedNames.Where(ln => ln.Culture == culture.TwoLetterISOLanguageName).Select(ln => ln.Value).FirstOrDefault();
                    if (String.IsNullOrEmpty(name))
                    {
                        name = value;
                    }
                    return new KeyValuePair<string, string>(value, name);
                }
            ).ToList();

            // The editor stores the Key (raw value) and shows the Value (localized name).
            var repoLookUpEdit = new RepositoryItemLookUpEdit();
            repoLookUpEdit.DataSource = input;
            repoLookUpEdit.ValueMember = "Key";
            repoLookUpEdit.DisplayMember = "Value";

            gColumn.ColumnEdit = repoLookUpEdit;
        }

        /// <summary>
        /// Both DateTime and TimeSpan columns take their format string from the column metadata.
        /// </summary>
        private void DesignDateTimeAndTimeSpanColumns(GridView view)
        {
            foreach (GridColumn col in view.Columns)
            {
                if (col.ColumnType == typeof(DateTime)
                    || col.ColumnType == typeof(TimeSpan))
                {
                    EditColumnDisplayFormat(col);
                }
            }
        }

        /// <summary>
        /// The caption is the table's localized name, with the raw table name appended when they
        /// differ; for example a localized name "Kunden" for table "customers" gives "Kunden
        /// (customers)".
        /// </summary>
        private void EditViewCaption(GridView view)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;

            var dataSourceTableName = view.GetUnderlyingTableName();
            var dataTable = m_dsImport.Tables[dataSourceTableName] as DataTableWithMetaData;
            view.ViewCaption = dataTable.GetLocalizedName(culture);

            if (view.ViewCaption != dataTable.TableName)
            {
                view.ViewCaption += String.Format(" ({0})", dataTable.TableName);
            }
        }

        /// <summary>
        /// Editors, formats, header texts and caption are set before BestFitColumns so the widths
        /// are measured on the final texts.
        /// </summary>
        private void CustomizeView(GridView view)
        {
            ChangeDisplayMembers(view);
            DesignDateTimeAndTimeSpanColumns(view);
            DesignColumnHeader(view);
            EditViewCaption(view);

            // CheckAllDetails makes view_CustomDrawCell look through every relation of a row
            // before hiding its expand button.
            view.OptionsDetail.SmartDetailExpandButtonMode = DetailExpandButtonMode.CheckAllDetails;
            // Best fit measures only the first 50 rows, which keeps it quick on large tables.
            view.OptionsView.BestFitMaxRowCount = 50;
            view.BestFitColumns();
            view.MasterRowGetRelationDisplayCaption += new MasterRowGetRelationNameEventHandler(gvExportViewer_MasterRowGetRelationDisplayCaption);
        }

        private void DesignColumnHeader(GridView view)
        {
            AddColumnToolTip(view);
            TranslateColumnCaptions(view);
        }

        /// <summary>
        /// The tooltip shows the raw field name, since the caption is replaced by a localized name.
        /// </summary>
        private void AddColumnToolTip(GridView view)
        {
            foreach (GridColumn col in view.Columns)
            {
                col.ToolTip = col.FieldName;
            }
        }

        /// <summary>
        /// Each data column's localized name for the current UI culture becomes the caption of the
        /// grid column with the same field name.
        /// </summary>
        private void TranslateColumnCaptions(GridView view)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            var dataSourceTableName = view.GetUnderlyingTableName();
            var DataSourceTable = m_dsImport.Tables[dataSourceTableName];

            foreach (DataColumnWithMetaData dColumn in DataSourceTable.Columns)
            {
                var gColumn = view.Columns.Where(col => col.FieldName == dColumn.ColumnName).Select(col => col).FirstOrDefault();
                gColumn.Caption = dColumn.GetLocalizedName(culture);
            }
        }

        /// <summary>
        /// The lookup lists the parent table keyed by its single parent column; the relation is
        /// kept in the editor's Tag so the display text handler can read its custom display format.
        /// SingleOrDefault throws when a relation has more than one parent column.
        /// </summary>
        private void EditColumnDisplayMember(GridColumn column, ExportViewerDataRelation relation)
        {
            var repoLookUpEdit = new RepositoryItemLookUpEdit();
            repoLookUpEdit.DataSource = relation.ParentTable;
            repoLookUpEdit.Tag = relation;
            repoLookUpEdit.ValueMember = relation.ParentColumns.SingleOrDefault().ColumnName;
            repoLookUpEdit.CustomDisplayText += new CustomDisplayTextEventHandler(repoLookUpEdit_CustomDisplayText);
            column.ColumnEdit = repoLookUpEdit;
        }

        /// <summary>
        /// Finds the parent row by the cell's key value; an unknown key shows an empty cell,
        /// otherwise the parent table builds the caption with the relation's display format.
        /// </summary>
        private void repoLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            var editor = (RepositoryItemLookUpEdit)sender;
            var tableRelation = (ExportViewerDataRelation)editor.Tag;

            var selectedRow = (DataRowView)editor.GetDataSourceRowByKeyValue(e.Value);
            if (selectedRow == null)
            {
                e.DisplayText = string.Empty;
                return;
            }

            var table = (DataTableWithMetaData)selectedRow.Row.Table;
            e.DisplayText = table.GetCaption(selectedRow.Row, tableRelation.CustomDisplayFormat);
        }

        private void EditColumnDisplayFormat(GridColumn column)
        {
            // The view's data source is a DataView here, so its Table gives the metadata column
            // for this field.
            var dataSourceTable = ((DataView)column.View.DataSource).Table;
            var dataSourceTableColumnName = column.FieldName;
            var dataSourceTableColumn = (DataColumnWithMetaData)dataSourceTable.Columns[dataSourceTableColumnName];
            var displayFormatString = dataSourceTableColumn.DisplayFormat;

            // The DateTime format type is set for TimeSpan columns as well, with the same metadata
            // format string.
            column.DisplayFormat.FormatType = FormatType.DateTime;
            column.DisplayFormat.FormatString = displayFormatString;
        }

        /// <summary>
        /// On an empty nav bar the common and prefixed groups are created; otherwise the first two
        /// existing groups are reused. A new misc group with the export settings item is added on
        /// each call, so callers clear the groups first.
        /// </summary>
        private void CreateNavBarItems()
        {
            if (m_dsImport.Tables == null)
            {
                return;
            }

            NavBarGroup group;
            NavBarGroup brarenixGroup;
            if (navBarExportViewer.Groups.Count == 0)
            {
                group = new NavBarGroup(Properties.Resources.CsvUserControl_CommonGroupName);
                group.Expanded = true;
                navBarExportViewer.Groups.Add(group);

                brarenixGroup = new NavBarGroup(Properties.Resources.CsvUserControl_BRARENIXGroupName);
                brarenixGroup.Expanded = true;
                navBarExportViewer.Groups.Add(brarenixGroup);
            }
            else
            {
                group = navBarExportViewer.Groups[0];
                brarenixGroup = navBarExportViewer.Groups[1];
            }

            var culture = Thread.CurrentThread.CurrentUICulture;

            // Tables are sorted by localized name, so their order can change with the UI culture.
            var tables = m_dsImport.Tables.OfType<DataTableWithMetaData>().OrderBy(t => t.GetLocalizedName(culture));

            foreach (var table in tables)
            {
                NavBarItemLink link;
                // Tables whose name starts with "brarenix", in any letter case, go into their own
                // group; all others go into the common group.
                if (table.TableName.StartsWith("brarenix", StringComparison.OrdinalIgnoreCase))
                {
                    link = brarenixGroup.AddItem();
                }
                else
                {
                    link = group.AddItem();
                }

                link.Item.Caption = table.GetLocalizedName(culture);
                // The caption is localized, while the Tag and the tooltip keep the raw table name
                // used for binding.
                link.Item.Tag = table.TableName;

                var superTip = new SuperToolTip();
                var toolTipItem = new ToolTipItem();
                toolTipItem.Text = table.TableName;
                superTip.Items.Add(toolTipItem);
                link.Item.SuperTip = superTip;
            }

            {
                var miscGroup = new NavBarGroup(Properties.Resources.CsvUserControl_MiscGroupName);
                navBarExportViewer.Groups.Add(miscGroup);
                miscGroup.Expanded = true;

                {
                    var exportSettingsItem = miscGroup.AddItem();
                    exportSettingsItem.Item.Caption = Properties.Resources.CsvUserControl_ExportSettingsItemCaption;
                    // LinkClicked recognises this item by the name "ExportSettings".
                    exportSettingsItem.Item.Name = "ExportSettings";
                }
            }
        }

        /// <summary>
        /// Returns while the grid is unbound; a bound grid means RefreshGrid has run with a link in
        /// the Tag, so the cast below has a link to read.
        /// </summary>
        private void RefreshNavBarItemList()
        {
            if (gvExportViewer.DataSource == null)
            {
                return;
            }

            navBarExportViewer.Groups.Clear();
            CreateNavBarItems();
            ChangeItemLinkColor(((NavBarItemLink)navBarExportViewer.Tag).Item.Tag);
        }

        /// <summary>
        /// Hides the detail expand button in the first visible column of master rows that have no
        /// detail rows. With CheckAllDetails each relation is tested and the loop stops at the
        /// first non-empty one; other modes use the single IsMasterRowEmpty check.
        /// </summary>
        void view_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Column.VisibleIndex == 0 && view.OptionsDetail.SmartDetailExpandButtonMode != DetailExpandButtonMode.AlwaysEnabled)
            {
                bool isEmpty;
                if (view.OptionsDetail.SmartDetailExpandButtonMode == DetailExpandButtonMode.CheckAllDetails)
                {
                    isEmpty = true;
                    for (int k = 0; k < view.GetRelationCount(e.RowHandle); k++)
                    {
                        if (!view.IsMasterRowEmptyEx(e.RowHandle, k))
                        {
                            isEmpty = false;
                            break;
                        }
                    }
                }
                else
                {
                    isEmpty = view.IsMasterRowEmpty(e.RowHandle);
                }
                // An empty rectangle removes the expand button from the drawn cell.
                if (isEmpty) (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Every registered view gets the popup menu handler; detail views also get the
        /// expand-button drawing, the same customization as the main view and the current user
        /// options.
        /// </summary>
        private void gridControl_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            GridView view = e.View as GridView;
            view.PopupMenuShowing += new PopupMenuShowingEventHandler(view_PopupMenuShowing);
            if (e.View.IsDetailView)
            {
                view.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(view_CustomDrawCell);
                CustomizeView(view);
                AssignUserOptionsToViews();
            }
        }

        /// <summary>
        /// The relation name is looked up with its white space removed; when found, the child
        /// table's localized name is shown as the detail tab caption, otherwise the caption is left
        /// unchanged.
        /// </summary>
        private void gvExportViewer_MasterRowGetRelationDisplayCaption(object sender, MasterRowGetRelationNameEventArgs e)
        {
            var index = m_dsImport.Relations.IndexOf(e.RelationName.RemoveWhiteSpaces());
            if (index == -1)
            {
                return;
            }
            var culture = Thread.CurrentThread.CurrentUICulture;
            var relation = m_dsImport.Relations[index];

            var table = (DataTableWithMetaData)relation.ChildTable;
            e.RelationName = table.GetLocalizedName(culture);
        }

        private void view_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // In the footer summary menu the Count entry is hidden and disabled; entries are
            // matched by parsing each item's Tag as a GridStringId.
            if (e.MenuType == GridMenuType.Summary)
            {
                var gridItem = ((DXSubMenuItem)e.Menu).Items.OfType<DXMenuItem>().Where(i => ((GridStringId)Enum.Parse(typeof(GridStringId), i.Tag.ToString())) == GridStringId.MenuFooterCount).FirstOrDefault();
                if (gridItem != null)
                {
                    gridItem.Visible = false;
                    gridItem.Enabled = false;
                }
            }
            // Row menus get a Copy entry with an icon from the parent form's shared image
            // collection.
            if (e.MenuType == GridMenuType.Row)
            {
                DXMenuItem menuItemCopy = new DXMenuItem(Properties.Resources.CsvUserControl_CopyMenuItemText);
                menuItemCopy.Image = m_parentForm.SharedImageCollection.GetImage("copy_16x16.png");
                var index = ((DXSubMenuItem)e.Menu).Items.Add(menuItemCopy);
                ((DXSubMenuItem)e.Menu).Items[index].Tag = menuItemCopy;
                menuItemCopy.Click += new EventHandler(menuItemCopy_Click);
            }
        }

        /// <summary>
        /// Copies the focused cell's display text, so lookup columns copy the shown name rather
        /// than the stored key.
        /// </summary>
        void menuItemCopy_Click(object sender, EventArgs e)
        {
            GridView view = gridControl.FocusedView as GridView;
            Clipboard.SetText(view.GetFocusedDisplayText()); 
        }

        /// <summary>
        /// Ctrl+C copies the same display text as the Copy menu entry; Handled stops further
        /// handling of the key.
        /// </summary>
        private void gridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                GridView view = gridControl.FocusedView as GridView;
                Clipboard.SetText(view.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the raw cell value of the hovered data cell as a tooltip; any other hit area shows
        /// none. The DataView is passed as the tooltip's object.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridView view = gridControl.FocusedView as GridView;
            if (view == null) return;
            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
            if (info.HitTest != GridHitTest.RowCell)
            {
                return;
            }
            else
            {
                GridColumn clmn = info.Column;
                DataView source = info.View.DataSource as DataView;
                DataRowView dataRow = (DataRowView)info.View.GetRow(info.RowHandle);
                // The row is indexed by the grid column's AbsoluteIndex.
                object cellValue = dataRow[clmn.AbsoluteIndex];
                e.Info = new ToolTipControlInfo(source, cellValue.ToString());
            }
        }

        /// <summary>
        /// Creates the grid, its two views, the nav bar, splitter and dialogs, applies resources
        /// and wires the event handlers; the main view is set as not editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvUserControl));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gvExportViewer = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.gvExportViewerLevelOne = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navBarExportViewer = new DevExpress.XtraNavBar.NavBarControl();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewerLevelOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarExportViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gvExportViewer;
            this.gridControl.Name = "gridControl";
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvExportViewer,
            this.gvExportViewerLevelOne});
            this.gridControl.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(this.gridControl_ViewRegistered);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
            // 
            // gvExportViewer
            // 
            this.gvExportViewer.GridControl = this.gridControl;
            this.gvExportViewer.Name = "gvExportViewer";
            this.gvExportViewer.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvExportViewer.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvExportViewer.OptionsBehavior.Editable = false;
            this.gvExportViewer.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
            this.gvExportViewer.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.gvExportViewer.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gvExportViewer.OptionsFind.FindDelay = 200;
            this.gvExportViewer.OptionsView.ColumnAutoWidth = false;
            this.gvExportViewer.OptionsView.ShowGroupPanel = false;
            this.gvExportViewer.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.view_PopupMenuShowing);
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // gvExportViewerLevelOne
            // 
            this.gvExportViewerLevelOne.GridControl = this.gridControl;
            this.gvExportViewerLevelOne.Name = "gvExportViewerLevelOne";
            // 
            // navBarExportViewer
            // 
            this.navBarExportViewer.ActiveGroup = null;
            resources.ApplyResources(this.navBarExportViewer, "navBarExportViewer");
            this.navBarExportViewer.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarExportViewer.ExplorerBarShowGroupButtons = false;
            this.navBarExportViewer.ExplorerBarStretchLastGroup = true;
            this.navBarExportViewer.Name = "navBarExportViewer";
            this.navBarExportViewer.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBarExportViewer.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarExportViewer_LinkClicked);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "JalbenoExport.zip";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.RestoreDirectory = true;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // CsvUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.navBarExportViewer);
            this.Name = "CsvUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExportViewerLevelOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarExportViewer)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// components holds the tooltip controller, which is disposed here along with the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
