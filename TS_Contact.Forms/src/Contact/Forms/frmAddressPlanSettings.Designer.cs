namespace Jalbeno.Contact.Forms
{
    partial class frmAddressPlanSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddressPlanSettings));
            this.tbctrl = new System.Windows.Forms.TabControl();
            this.tbPageGeneral = new System.Windows.Forms.TabPage();
            this.ficBase = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.lblTableBorder = new System.Windows.Forms.Label();
            this.cboTableBorderStyle = new System.Windows.Forms.ComboBox();
            this.lblDoubleList = new System.Windows.Forms.Label();
            this.cboCellBorderStyle = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCellBorder = new System.Windows.Forms.Label();
            this.ctrlDoubleListSort = new Jalbeno.Framework.Forms.Controls.ctrlDoubleList();
            this.txtCellBorderWidth = new System.Windows.Forms.TextBox();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.txtTableBorderWidth = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblBorderWidth = new System.Windows.Forms.Label();
            this.cboGrouping = new System.Windows.Forms.ComboBox();
            this.lblBorderStyle = new System.Windows.Forms.Label();
            this.chkLandscape = new System.Windows.Forms.CheckBox();
            this.cboPageFormat = new System.Windows.Forms.ComboBox();
            this.lblWDPageFormat = new System.Windows.Forms.LabelWithDivider();
            this.lblTableSorting = new System.Windows.Forms.LabelWithDivider();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblWDSampleSettings = new System.Windows.Forms.LabelWithDivider();
            this.lblGrouping = new System.Windows.Forms.Label();
            this.lblWDTableLayout = new System.Windows.Forms.LabelWithDivider();
            this.tbPageFilter = new System.Windows.Forms.TabPage();
            this.chkHideSecretComEntries = new System.Windows.Forms.CheckBox();
            this.ownerGroupTreeView = new Jalbeno.Core.Controls.Filter.OwnerGroupTreeView();
            this.lblActiveInactiveFilter = new System.Windows.Forms.Label();
            this.chkShowContactTypeFilter = new System.Windows.Forms.CheckBox();
            this.chkShowContractTypeFilter = new System.Windows.Forms.CheckBox();
            this.chkShowGenderFilter = new System.Windows.Forms.CheckBox();
            this.cboActiveInactive = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dispoContractTypeTree1 = new Jalbeno.Core.Controls.Filter.DispoContractTypeTree();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbSexBoth = new System.Windows.Forms.RadioButton();
            this.rbFemale = new System.Windows.Forms.RadioButton();
            this.rbMale = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkNoDoublePersonInContractList = new System.Windows.Forms.CheckBox();
            this.rbContractlist = new System.Windows.Forms.RadioButton();
            this.rbActorsProduction = new System.Windows.Forms.RadioButton();
            this.rbActorsAll = new System.Windows.Forms.RadioButton();
            this.rbActorsSeason = new System.Windows.Forms.RadioButton();
            this.chkWithBirthday = new System.Windows.Forms.CheckBox();
            this.labelWithDivider3 = new System.Windows.Forms.LabelWithDivider();
            this.labelWithDivider2 = new System.Windows.Forms.LabelWithDivider();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.lblWDSpecial = new System.Windows.Forms.LabelWithDivider();
            this.lblWDGeneral = new System.Windows.Forms.LabelWithDivider();
            this.tbPageCols = new System.Windows.Forms.TabPage();
            this.tblpnlColumns = new System.Windows.Forms.TableLayoutPanel();
            this.ctrlDataClassGridContent = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.fgData = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            this.ctrlDataClassGridCols = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.bsAddressPlan = new System.Windows.Forms.BindingSource(this.components);
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.ctrlContactCategoryTreeView1 = new Jalbeno.Core.Controls.Filter.ctrlContactCategoryTreeView();
            this.tbctrl.SuspendLayout();
            this.tbPageGeneral.SuspendLayout();
            this.tbPageFilter.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbPageCols.SuspendLayout();
            this.tblpnlColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridContent)).BeginInit();
            this.ctrlDataClassGridContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridCols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddressPlan)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tbctrl
            // 
            this.tbctrl.Controls.Add(this.tbPageGeneral);
            this.tbctrl.Controls.Add(this.tbPageFilter);
            this.tbctrl.Controls.Add(this.tbPageCols);
            resources.ApplyResources(this.tbctrl, "tbctrl");
            this.tbctrl.Name = "tbctrl";
            this.tbctrl.SelectedIndex = 0;
            // 
            // tbPageGeneral
            // 
            this.tbPageGeneral.Controls.Add(this.ficBase);
            this.tbPageGeneral.Controls.Add(this.lblTableBorder);
            this.tbPageGeneral.Controls.Add(this.cboTableBorderStyle);
            this.tbPageGeneral.Controls.Add(this.lblDoubleList);
            this.tbPageGeneral.Controls.Add(this.cboCellBorderStyle);
            this.tbPageGeneral.Controls.Add(this.label3);
            this.tbPageGeneral.Controls.Add(this.lblCellBorder);
            this.tbPageGeneral.Controls.Add(this.ctrlDoubleListSort);
            this.tbPageGeneral.Controls.Add(this.txtCellBorderWidth);
            this.tbPageGeneral.Controls.Add(this.txtHeader);
            this.tbPageGeneral.Controls.Add(this.txtTableBorderWidth);
            this.tbPageGeneral.Controls.Add(this.txtName);
            this.tbPageGeneral.Controls.Add(this.lblBorderWidth);
            this.tbPageGeneral.Controls.Add(this.cboGrouping);
            this.tbPageGeneral.Controls.Add(this.lblBorderStyle);
            this.tbPageGeneral.Controls.Add(this.chkLandscape);
            this.tbPageGeneral.Controls.Add(this.cboPageFormat);
            this.tbPageGeneral.Controls.Add(this.lblWDPageFormat);
            this.tbPageGeneral.Controls.Add(this.lblTableSorting);
            this.tbPageGeneral.Controls.Add(this.lblHeader);
            this.tbPageGeneral.Controls.Add(this.lblName);
            this.tbPageGeneral.Controls.Add(this.lblWDSampleSettings);
            this.tbPageGeneral.Controls.Add(this.lblGrouping);
            this.tbPageGeneral.Controls.Add(this.lblWDTableLayout);
            resources.ApplyResources(this.tbPageGeneral, "tbPageGeneral");
            this.tbPageGeneral.Name = "tbPageGeneral";
            this.tbPageGeneral.UseVisualStyleBackColor = true;
            // 
            // ficBase
            // 
            this.ficBase.BackColor = System.Drawing.Color.Transparent;
            this.ficBase.LableAreaWidth = 123;
            resources.ApplyResources(this.ficBase, "ficBase");
            this.ficBase.Name = "ficBase";
            this.ficBase.ShowCapitalize = false;
            this.ficBase.ShowFontFamily = true;
            this.ficBase.ShowFontSize = true;
            this.ficBase.ShowFontStyle = true;
            // 
            // lblTableBorder
            // 
            resources.ApplyResources(this.lblTableBorder, "lblTableBorder");
            this.lblTableBorder.Name = "lblTableBorder";
            // 
            // cboTableBorderStyle
            // 
            this.cboTableBorderStyle.FormattingEnabled = true;
            resources.ApplyResources(this.cboTableBorderStyle, "cboTableBorderStyle");
            this.cboTableBorderStyle.Name = "cboTableBorderStyle";
            // 
            // lblDoubleList
            // 
            resources.ApplyResources(this.lblDoubleList, "lblDoubleList");
            this.lblDoubleList.Name = "lblDoubleList";
            // 
            // cboCellBorderStyle
            // 
            this.cboCellBorderStyle.FormattingEnabled = true;
            resources.ApplyResources(this.cboCellBorderStyle, "cboCellBorderStyle");
            this.cboCellBorderStyle.Name = "cboCellBorderStyle";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblCellBorder
            // 
            resources.ApplyResources(this.lblCellBorder, "lblCellBorder");
            this.lblCellBorder.Name = "lblCellBorder";
            // 
            // ctrlDoubleListSort
            // 
            resources.ApplyResources(this.ctrlDoubleListSort, "ctrlDoubleListSort");
            this.ctrlDoubleListSort.BackColor = System.Drawing.Color.Transparent;
            this.ctrlDoubleListSort.HideSortButtions = false;
            this.ctrlDoubleListSort.Name = "ctrlDoubleListSort";
            this.ctrlDoubleListSort.SourceHeader = "verfügbar:";
            this.ctrlDoubleListSort.TargetHeader = "ausgewählt:";
            this.ctrlDoubleListSort.TargetListChanged += new Jalbeno.Framework.Forms.Controls.ctrlDoubleList.TargetListChangedEventHandler(this.ctrlDoubleListSort_TargetListChanged);
            // 
            // txtCellBorderWidth
            // 
            resources.ApplyResources(this.txtCellBorderWidth, "txtCellBorderWidth");
            this.txtCellBorderWidth.Name = "txtCellBorderWidth";
            // 
            // txtHeader
            // 
            resources.ApplyResources(this.txtHeader, "txtHeader");
            this.txtHeader.Name = "txtHeader";
            // 
            // txtTableBorderWidth
            // 
            resources.ApplyResources(this.txtTableBorderWidth, "txtTableBorderWidth");
            this.txtTableBorderWidth.Name = "txtTableBorderWidth";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblBorderWidth
            // 
            resources.ApplyResources(this.lblBorderWidth, "lblBorderWidth");
            this.lblBorderWidth.Name = "lblBorderWidth";
            // 
            // cboGrouping
            // 
            this.cboGrouping.FormattingEnabled = true;
            resources.ApplyResources(this.cboGrouping, "cboGrouping");
            this.cboGrouping.Name = "cboGrouping";
            // 
            // lblBorderStyle
            // 
            resources.ApplyResources(this.lblBorderStyle, "lblBorderStyle");
            this.lblBorderStyle.Name = "lblBorderStyle";
            // 
            // chkLandscape
            // 
            resources.ApplyResources(this.chkLandscape, "chkLandscape");
            this.chkLandscape.Name = "chkLandscape";
            this.chkLandscape.UseVisualStyleBackColor = true;
            // 
            // cboPageFormat
            // 
            this.cboPageFormat.FormattingEnabled = true;
            resources.ApplyResources(this.cboPageFormat, "cboPageFormat");
            this.cboPageFormat.Name = "cboPageFormat";
            // 
            // lblWDPageFormat
            // 
            resources.ApplyResources(this.lblWDPageFormat, "lblWDPageFormat");
            this.lblWDPageFormat.Name = "lblWDPageFormat";
            // 
            // lblTableSorting
            // 
            resources.ApplyResources(this.lblTableSorting, "lblTableSorting");
            this.lblTableSorting.Name = "lblTableSorting";
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblWDSampleSettings
            // 
            resources.ApplyResources(this.lblWDSampleSettings, "lblWDSampleSettings");
            this.lblWDSampleSettings.Name = "lblWDSampleSettings";
            // 
            // lblGrouping
            // 
            resources.ApplyResources(this.lblGrouping, "lblGrouping");
            this.lblGrouping.Name = "lblGrouping";
            // 
            // lblWDTableLayout
            // 
            resources.ApplyResources(this.lblWDTableLayout, "lblWDTableLayout");
            this.lblWDTableLayout.Name = "lblWDTableLayout";
            // 
            // tbPageFilter
            // 
            this.tbPageFilter.Controls.Add(this.ctrlContactCategoryTreeView1);
            this.tbPageFilter.Controls.Add(this.chkHideSecretComEntries);
            this.tbPageFilter.Controls.Add(this.ownerGroupTreeView);
            this.tbPageFilter.Controls.Add(this.lblActiveInactiveFilter);
            this.tbPageFilter.Controls.Add(this.chkShowContactTypeFilter);
            this.tbPageFilter.Controls.Add(this.chkShowContractTypeFilter);
            this.tbPageFilter.Controls.Add(this.chkShowGenderFilter);
            this.tbPageFilter.Controls.Add(this.cboActiveInactive);
            this.tbPageFilter.Controls.Add(this.panel3);
            this.tbPageFilter.Controls.Add(this.panel2);
            this.tbPageFilter.Controls.Add(this.panel1);
            this.tbPageFilter.Controls.Add(this.chkWithBirthday);
            this.tbPageFilter.Controls.Add(this.labelWithDivider3);
            this.tbPageFilter.Controls.Add(this.labelWithDivider2);
            this.tbPageFilter.Controls.Add(this.labelWithDivider1);
            this.tbPageFilter.Controls.Add(this.lblWDSpecial);
            this.tbPageFilter.Controls.Add(this.lblWDGeneral);
            resources.ApplyResources(this.tbPageFilter, "tbPageFilter");
            this.tbPageFilter.Name = "tbPageFilter";
            this.tbPageFilter.UseVisualStyleBackColor = true;
            // 
            // chkHideSecretComEntries
            // 
            resources.ApplyResources(this.chkHideSecretComEntries, "chkHideSecretComEntries");
            this.chkHideSecretComEntries.Name = "chkHideSecretComEntries";
            this.chkHideSecretComEntries.UseVisualStyleBackColor = true;
            // 
            // ownerGroupTreeView
            // 
            resources.ApplyResources(this.ownerGroupTreeView, "ownerGroupTreeView");
            this.ownerGroupTreeView.Name = "ownerGroupTreeView";
            this.ownerGroupTreeView.NoChecketItemsAsEmptyList = true;
            this.ownerGroupTreeView.PermissionAreas = null;
            this.ownerGroupTreeView.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
            this.ownerGroupTreeView.ShowBorder = true;
            // 
            // lblActiveInactiveFilter
            // 
            resources.ApplyResources(this.lblActiveInactiveFilter, "lblActiveInactiveFilter");
            this.lblActiveInactiveFilter.Name = "lblActiveInactiveFilter";
            // 
            // chkShowContactTypeFilter
            // 
            resources.ApplyResources(this.chkShowContactTypeFilter, "chkShowContactTypeFilter");
            this.chkShowContactTypeFilter.Name = "chkShowContactTypeFilter";
            this.chkShowContactTypeFilter.ThreeState = true;
            this.chkShowContactTypeFilter.UseVisualStyleBackColor = true;
            // 
            // chkShowContractTypeFilter
            // 
            resources.ApplyResources(this.chkShowContractTypeFilter, "chkShowContractTypeFilter");
            this.chkShowContractTypeFilter.Name = "chkShowContractTypeFilter";
            this.chkShowContractTypeFilter.ThreeState = true;
            this.chkShowContractTypeFilter.UseVisualStyleBackColor = true;
            // 
            // chkShowGenderFilter
            // 
            resources.ApplyResources(this.chkShowGenderFilter, "chkShowGenderFilter");
            this.chkShowGenderFilter.Name = "chkShowGenderFilter";
            this.chkShowGenderFilter.ThreeState = true;
            this.chkShowGenderFilter.UseVisualStyleBackColor = true;
            // 
            // cboActiveInactive
            // 
            this.cboActiveInactive.AllowNull = true;
            this.cboActiveInactive.AutoComplete = false;
            this.cboActiveInactive.AutoDropdown = false;
            this.cboActiveInactive.BackColorEven = System.Drawing.Color.White;
            this.cboActiveInactive.BackColorOdd = System.Drawing.Color.White;
            this.cboActiveInactive.ColumnWidthDefault = 75;
            this.cboActiveInactive.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboActiveInactive.ExtendLastColumn = false;
            this.cboActiveInactive.FormattingEnabled = true;
            this.cboActiveInactive.LinkedColumnIndex = 0;
            this.cboActiveInactive.LinkedTextBox = null;
            resources.ApplyResources(this.cboActiveInactive, "cboActiveInactive");
            this.cboActiveInactive.Name = "cboActiveInactive";
            this.cboActiveInactive.NoAutoCompleteEvent = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.dispoContractTypeTree1);
            this.panel3.Name = "panel3";
            // 
            // dispoContractTypeTree1
            // 
            resources.ApplyResources(this.dispoContractTypeTree1, "dispoContractTypeTree1");
            this.dispoContractTypeTree1.Name = "dispoContractTypeTree1";
            this.dispoContractTypeTree1.SelectedContractTypes = null;
            this.dispoContractTypeTree1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
            this.dispoContractTypeTree1.ShowBorder = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.rbSexBoth);
            this.panel2.Controls.Add(this.rbFemale);
            this.panel2.Controls.Add(this.rbMale);
            this.panel2.Name = "panel2";
            // 
            // rbSexBoth
            // 
            resources.ApplyResources(this.rbSexBoth, "rbSexBoth");
            this.rbSexBoth.Name = "rbSexBoth";
            this.rbSexBoth.UseVisualStyleBackColor = true;
            this.rbSexBoth.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbFemale
            // 
            resources.ApplyResources(this.rbFemale, "rbFemale");
            this.rbFemale.Name = "rbFemale";
            this.rbFemale.UseVisualStyleBackColor = true;
            this.rbFemale.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMale
            // 
            resources.ApplyResources(this.rbMale, "rbMale");
            this.rbMale.Name = "rbMale";
            this.rbMale.UseVisualStyleBackColor = true;
            this.rbMale.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chkNoDoublePersonInContractList);
            this.panel1.Controls.Add(this.rbContractlist);
            this.panel1.Controls.Add(this.rbActorsProduction);
            this.panel1.Controls.Add(this.rbActorsAll);
            this.panel1.Controls.Add(this.rbActorsSeason);
            this.panel1.Name = "panel1";
            // 
            // chkNoDoublePersonInContractList
            // 
            resources.ApplyResources(this.chkNoDoublePersonInContractList, "chkNoDoublePersonInContractList");
            this.chkNoDoublePersonInContractList.Name = "chkNoDoublePersonInContractList";
            this.chkNoDoublePersonInContractList.UseVisualStyleBackColor = true;
            // 
            // rbContractlist
            // 
            resources.ApplyResources(this.rbContractlist, "rbContractlist");
            this.rbContractlist.Name = "rbContractlist";
            this.rbContractlist.TabStop = true;
            this.rbContractlist.UseVisualStyleBackColor = true;
            // 
            // rbActorsProduction
            // 
            resources.ApplyResources(this.rbActorsProduction, "rbActorsProduction");
            this.rbActorsProduction.Name = "rbActorsProduction";
            this.rbActorsProduction.TabStop = true;
            this.rbActorsProduction.UseVisualStyleBackColor = true;
            this.rbActorsProduction.CheckedChanged += new System.EventHandler(this.rbActorsProduction_CheckedChanged);
            // 
            // rbActorsAll
            // 
            resources.ApplyResources(this.rbActorsAll, "rbActorsAll");
            this.rbActorsAll.Name = "rbActorsAll";
            this.rbActorsAll.TabStop = true;
            this.rbActorsAll.UseVisualStyleBackColor = true;
            this.rbActorsAll.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbActorsSeason
            // 
            resources.ApplyResources(this.rbActorsSeason, "rbActorsSeason");
            this.rbActorsSeason.Name = "rbActorsSeason";
            this.rbActorsSeason.TabStop = true;
            this.rbActorsSeason.UseVisualStyleBackColor = true;
            this.rbActorsSeason.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // chkWithBirthday
            // 
            resources.ApplyResources(this.chkWithBirthday, "chkWithBirthday");
            this.chkWithBirthday.Name = "chkWithBirthday";
            this.chkWithBirthday.UseVisualStyleBackColor = true;
            this.chkWithBirthday.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // labelWithDivider3
            // 
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // labelWithDivider2
            // 
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // lblWDSpecial
            // 
            resources.ApplyResources(this.lblWDSpecial, "lblWDSpecial");
            this.lblWDSpecial.Name = "lblWDSpecial";
            // 
            // lblWDGeneral
            // 
            resources.ApplyResources(this.lblWDGeneral, "lblWDGeneral");
            this.lblWDGeneral.Name = "lblWDGeneral";
            // 
            // tbPageCols
            // 
            this.tbPageCols.Controls.Add(this.tblpnlColumns);
            resources.ApplyResources(this.tbPageCols, "tbPageCols");
            this.tbPageCols.Name = "tbPageCols";
            this.tbPageCols.UseVisualStyleBackColor = true;
            // 
            // tblpnlColumns
            // 
            resources.ApplyResources(this.tblpnlColumns, "tblpnlColumns");
            this.tblpnlColumns.Controls.Add(this.ctrlDataClassGridContent, 0, 1);
            this.tblpnlColumns.Controls.Add(this.ctrlDataClassGridCols, 0, 0);
            this.tblpnlColumns.Name = "tblpnlColumns";
            // 
            // ctrlDataClassGridContent
            // 
            this.ctrlDataClassGridContent.AllowAddNew = true;
            this.ctrlDataClassGridContent.AllowDelete = true;
            this.ctrlDataClassGridContent.AllowFiltering = false;
            this.ctrlDataClassGridContent.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.ctrlDataClassGridContent.AllowSorting = true;
            this.ctrlDataClassGridContent.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlDataClassGridContent.Controls.Add(this.fgData);
            resources.ApplyResources(this.ctrlDataClassGridContent, "ctrlDataClassGridContent");
            this.ctrlDataClassGridContent.EnableCursor = false;
            this.ctrlDataClassGridContent.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGridContent.EnableSmartSave = false;
            this.ctrlDataClassGridContent.HighLightRowAlways = false;
            this.ctrlDataClassGridContent.IsMenuVisible = false;
            this.ctrlDataClassGridContent.Name = "ctrlDataClassGridContent";
            this.ctrlDataClassGridContent.PrintOptions = null;
            this.ctrlDataClassGridContent.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.ctrlDataClassGridContent.ShowDataContextMenueInEmptyAre = false;
            this.ctrlDataClassGridContent.ShowPrintButton = false;
            // 
            // fgData
            // 
            this.fgData.AllowAddNew = true;
            this.fgData.AllowDelete = true;
            this.fgData.AutoGenerateColumns = false;
            this.fgData.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.EditOptions = C1.Win.C1FlexGrid.EditFlags.UseNumericEditor;
            this.fgData.ExtendLastCol = true;
            this.fgData.Name = "fgData";
            this.fgData.ParentGrid = null;
            this.fgData.Rows.Count = 2;
            this.fgData.Rows.DefaultSize = 20;
            this.fgData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fgData.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.fgData.ShowCursor = true;
            this.fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
            this.fgData.UseExtendedMultiSelection = false;
            // 
            // ctrlDataClassGridCols
            // 
            this.ctrlDataClassGridCols.AllowAddNew = true;
            this.ctrlDataClassGridCols.AllowDelete = true;
            this.ctrlDataClassGridCols.AllowFiltering = false;
            this.ctrlDataClassGridCols.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.ctrlDataClassGridCols.AllowSorting = true;
            this.ctrlDataClassGridCols.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ctrlDataClassGridCols, "ctrlDataClassGridCols");
            this.ctrlDataClassGridCols.EnableCursor = false;
            this.ctrlDataClassGridCols.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGridCols.EnableSmartSave = false;
            this.ctrlDataClassGridCols.HighLightRowAlways = false;
            this.ctrlDataClassGridCols.IsMenuVisible = false;
            this.ctrlDataClassGridCols.Name = "ctrlDataClassGridCols";
            this.ctrlDataClassGridCols.PrintOptions = null;
            this.ctrlDataClassGridCols.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.ctrlDataClassGridCols.ShowDataContextMenueInEmptyAre = false;
            this.ctrlDataClassGridCols.ShowPrintButton = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnOK);
            this.pnlFooter.Controls.Add(this.lblFootDivider);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
            this.lblFootDivider.Name = "lblFootDivider";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Controls.Add(this.pbIcon);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // ctrlContactCategoryTreeView1
            // 
            resources.ApplyResources(this.ctrlContactCategoryTreeView1, "ctrlContactCategoryTreeView1");
            this.ctrlContactCategoryTreeView1.Name = "ctrlContactCategoryTreeView1";
            this.ctrlContactCategoryTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
            this.ctrlContactCategoryTreeView1.ShowBorder = true;
            // 
            // frmAddressPlanSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbctrl);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlFooter);
            this.Name = "frmAddressPlanSettings";
            this.Load += new System.EventHandler(this.frmAddressPlanSettings_Load);
            this.Shown += new System.EventHandler(this.frmAddressPlanSettings_Shown);
            this.tbctrl.ResumeLayout(false);
            this.tbPageGeneral.ResumeLayout(false);
            this.tbPageGeneral.PerformLayout();
            this.tbPageFilter.ResumeLayout(false);
            this.tbPageFilter.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tbPageCols.ResumeLayout(false);
            this.tblpnlColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridContent)).EndInit();
            this.ctrlDataClassGridContent.ResumeLayout(false);
            this.ctrlDataClassGridContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGridCols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddressPlan)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tbctrl;
        private System.Windows.Forms.TabPage tbPageFilter;
        private System.Windows.Forms.TabPage tbPageGeneral;
        private System.Windows.Forms.TabPage tbPageCols;
        private System.Windows.Forms.RadioButton rbSexBoth;
        private System.Windows.Forms.RadioButton rbMale;
        private System.Windows.Forms.RadioButton rbFemale;
        private System.Windows.Forms.RadioButton rbActorsAll;
        private System.Windows.Forms.RadioButton rbActorsProduction;
        private System.Windows.Forms.RadioButton rbActorsSeason;
        private System.Windows.Forms.CheckBox chkWithBirthday;
        private System.Windows.Forms.LabelWithDivider lblWDSpecial;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LabelWithDivider lblWDGeneral;
        private System.Windows.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
        private System.Windows.Forms.LabelWithDivider lblWDPageFormat;
        private System.Windows.Forms.Label lblCellBorder;
        private System.Windows.Forms.Label lblTableBorder;
        private System.Windows.Forms.ComboBox cboCellBorderStyle;
        private System.Windows.Forms.ComboBox cboTableBorderStyle;
        private System.Windows.Forms.Label lblBorderStyle;
        private System.Windows.Forms.Label lblBorderWidth;
        private System.Windows.Forms.TextBox txtCellBorderWidth;
        private System.Windows.Forms.TextBox txtTableBorderWidth;
        private System.Windows.Forms.ComboBox cboPageFormat;
        private System.Windows.Forms.CheckBox chkLandscape;
        private System.Windows.Forms.ComboBox cboGrouping;
        private System.Windows.Forms.Label lblGrouping;
        private System.Windows.Forms.LabelWithDivider lblWDTableLayout;
        private System.Windows.Forms.LabelWithDivider lblTableSorting;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.LabelWithDivider lblWDSampleSettings;
        private Jalbeno.Framework.Forms.Controls.ctrlDoubleList ctrlDoubleListSort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDoubleList;
        private Jalbeno.Core.Forms.ctrlDataClassGrid ctrlDataClassGridCols;
        private System.Windows.Forms.TableLayoutPanel tblpnlColumns;
        private Jalbeno.Core.Forms.ctrlDataClassGrid ctrlDataClassGridContent;
        private Jalbeno.Framework.Forms.FlexGridEx fgData;
        private System.Windows.Forms.BindingSource bsAddressPlan;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboActiveInactive;
        private System.Windows.Forms.CheckBox chkShowGenderFilter;
        private System.Windows.Forms.CheckBox chkShowContractTypeFilter;
        private System.Windows.Forms.CheckBox chkShowContactTypeFilter;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.LabelWithDivider lblFootDivider;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.RadioButton rbContractlist;
        private Jalbeno.Core.Controls.Filter.DispoContractTypeTree dispoContractTypeTree1;
        private Jalbeno.Core.Controls.Filter.OwnerGroupTreeView ownerGroupTreeView;
        private System.Windows.Forms.Label lblActiveInactiveFilter;
        private System.Windows.Forms.CheckBox chkHideSecretComEntries;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl ficBase;
        private System.Windows.Forms.CheckBox chkNoDoublePersonInContractList;
        private Jalbeno.Core.Controls.Filter.ctrlContactCategoryTreeView ctrlContactCategoryTreeView1;
    }
}
