namespace Jalbeno.Contact.Forms
{
    partial class ctrlAddressPlan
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlAddressPlan));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.gbFilterSettingsFunctions = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlFunctions = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ctrlContactCategoryTreeView1 = new Jalbeno.Core.Controls.Filter.ctrlContactCategoryTreeView();
            this.pnlPlaceholder3 = new System.Windows.Forms.Panel();
            this.gbFilterSettingsSex = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlSex = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.rbSexBoth = new System.Windows.Forms.RadioButton();
            this.rbMale = new System.Windows.Forms.RadioButton();
            this.rbFemale = new System.Windows.Forms.RadioButton();
            this.pnlPlaceholder2 = new System.Windows.Forms.Panel();
            this.gbFilterSettingsGuest = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlContracts = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.dispoContractTypeTree1 = new Jalbeno.Core.Controls.Filter.DispoContractTypeTree();
            this.rbContractBoth = new System.Windows.Forms.RadioButton();
            this.rbGuest = new System.Windows.Forms.RadioButton();
            this.rbEnsemble = new System.Windows.Forms.RadioButton();
            this.pnlPlaceholderProduction = new System.Windows.Forms.Panel();
            this.gbProduction = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlProduction = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.cboProduction = new DevExpress.XtraEditors.LookUpEdit();
            this.pnlPlaceholder1 = new System.Windows.Forms.Panel();
            this.gbGeneralSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlSettings = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.extendedPeriodPickerVertical1 = new Jalbeno.Core.Forms.ExtendedPeriodPickerVertical();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cboGroup = new Jalbeno.Core.Controls.Filter.DropDownTree();
            this.cboSelection = new DevExpress.XtraEditors.LookUpEdit();
            this.cboSeason = new DevExpress.XtraEditors.LookUpEdit();
            this.lblOwner = new System.Windows.Forms.Label();
            this.cboDepartment = new DevExpress.XtraEditors.LookUpEdit();
            this.lblwdFilterGeneral = new System.Windows.Forms.LabelWithDivider();
            this.lblSelection = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblSeason = new System.Windows.Forms.Label();
            this.tspnlSettings = new System.Windows.Forms.ToolStripPanel();
            this.pnlLeft.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilterSettingsFunctions)).BeginInit();
            this.gbFilterSettingsFunctions.SuspendLayout();
            this.gbpnlFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilterSettingsSex)).BeginInit();
            this.gbFilterSettingsSex.SuspendLayout();
            this.gbpnlSex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilterSettingsGuest)).BeginInit();
            this.gbFilterSettingsGuest.SuspendLayout();
            this.gbpnlContracts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbProduction)).BeginInit();
            this.gbProduction.SuspendLayout();
            this.gbpnlProduction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneralSettings)).BeginInit();
            this.gbGeneralSettings.SuspendLayout();
            this.gbpnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSeason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.pnlSettings);
            this.pnlLeft.Controls.Add(this.tspnlSettings);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlSettings
            // 
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSettings.Controls.Add(this.gbFilterSettingsFunctions);
            this.pnlSettings.Controls.Add(this.pnlPlaceholder3);
            this.pnlSettings.Controls.Add(this.gbFilterSettingsSex);
            this.pnlSettings.Controls.Add(this.pnlPlaceholder2);
            this.pnlSettings.Controls.Add(this.gbFilterSettingsGuest);
            this.pnlSettings.Controls.Add(this.pnlPlaceholderProduction);
            this.pnlSettings.Controls.Add(this.gbProduction);
            this.pnlSettings.Controls.Add(this.pnlPlaceholder1);
            this.pnlSettings.Controls.Add(this.gbGeneralSettings);
            this.pnlSettings.Name = "pnlSettings";
            // 
            // gbFilterSettingsFunctions
            // 
            this.gbFilterSettingsFunctions.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.gbFilterSettingsFunctions.ContentAreaAppearance = appearance1;
            this.gbFilterSettingsFunctions.Controls.Add(this.gbpnlFunctions);
            resources.ApplyResources(this.gbFilterSettingsFunctions, "gbFilterSettingsFunctions");
            this.gbFilterSettingsFunctions.ExpandedSize = new System.Drawing.Size(335, 247);
            this.gbFilterSettingsFunctions.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.FontData.Name = resources.GetString("resource.Name");
            appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            this.gbFilterSettingsFunctions.HeaderAppearance = appearance2;
            this.gbFilterSettingsFunctions.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbFilterSettingsFunctions.Name = "gbFilterSettingsFunctions";
            this.gbFilterSettingsFunctions.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlFunctions
            // 
            this.gbpnlFunctions.Controls.Add(this.ctrlContactCategoryTreeView1);
            resources.ApplyResources(this.gbpnlFunctions, "gbpnlFunctions");
            this.gbpnlFunctions.Name = "gbpnlFunctions";
            // 
            // ctrlContactCategoryTreeView1
            // 
            this.ctrlContactCategoryTreeView1.AllCaption = "Alle Kontaktbereiche";
            resources.ApplyResources(this.ctrlContactCategoryTreeView1, "ctrlContactCategoryTreeView1");
            this.ctrlContactCategoryTreeView1.Name = "ctrlContactCategoryTreeView1";
            this.ctrlContactCategoryTreeView1.NoChecketItemsAsEmptyList = false;
            this.ctrlContactCategoryTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
            this.ctrlContactCategoryTreeView1.ShowBorder = true;
            // 
            // pnlPlaceholder3
            // 
            resources.ApplyResources(this.pnlPlaceholder3, "pnlPlaceholder3");
            this.pnlPlaceholder3.Name = "pnlPlaceholder3";
            // 
            // gbFilterSettingsSex
            // 
            this.gbFilterSettingsSex.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            this.gbFilterSettingsSex.ContentAreaAppearance = appearance3;
            this.gbFilterSettingsSex.Controls.Add(this.gbpnlSex);
            resources.ApplyResources(this.gbFilterSettingsSex, "gbFilterSettingsSex");
            this.gbFilterSettingsSex.ExpandedSize = new System.Drawing.Size(273, 94);
            this.gbFilterSettingsSex.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance4.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance4.FontData.Name = resources.GetString("resource.Name1");
            appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            this.gbFilterSettingsSex.HeaderAppearance = appearance4;
            this.gbFilterSettingsSex.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbFilterSettingsSex.Name = "gbFilterSettingsSex";
            this.gbFilterSettingsSex.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlSex
            // 
            this.gbpnlSex.Controls.Add(this.rbSexBoth);
            this.gbpnlSex.Controls.Add(this.rbMale);
            this.gbpnlSex.Controls.Add(this.rbFemale);
            resources.ApplyResources(this.gbpnlSex, "gbpnlSex");
            this.gbpnlSex.Name = "gbpnlSex";
            // 
            // rbSexBoth
            // 
            resources.ApplyResources(this.rbSexBoth, "rbSexBoth");
            this.rbSexBoth.BackColor = System.Drawing.Color.Transparent;
            this.rbSexBoth.Checked = true;
            this.rbSexBoth.Name = "rbSexBoth";
            this.rbSexBoth.TabStop = true;
            this.rbSexBoth.UseVisualStyleBackColor = false;
            // 
            // rbMale
            // 
            resources.ApplyResources(this.rbMale, "rbMale");
            this.rbMale.BackColor = System.Drawing.Color.Transparent;
            this.rbMale.Name = "rbMale";
            this.rbMale.UseVisualStyleBackColor = false;
            // 
            // rbFemale
            // 
            resources.ApplyResources(this.rbFemale, "rbFemale");
            this.rbFemale.BackColor = System.Drawing.Color.Transparent;
            this.rbFemale.Name = "rbFemale";
            this.rbFemale.UseVisualStyleBackColor = false;
            // 
            // pnlPlaceholder2
            // 
            resources.ApplyResources(this.pnlPlaceholder2, "pnlPlaceholder2");
            this.pnlPlaceholder2.Name = "pnlPlaceholder2";
            // 
            // gbFilterSettingsGuest
            // 
            this.gbFilterSettingsGuest.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            this.gbFilterSettingsGuest.ContentAreaAppearance = appearance5;
            this.gbFilterSettingsGuest.Controls.Add(this.gbpnlContracts);
            resources.ApplyResources(this.gbFilterSettingsGuest, "gbFilterSettingsGuest");
            this.gbFilterSettingsGuest.ExpandedSize = new System.Drawing.Size(335, 121);
            this.gbFilterSettingsGuest.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance6.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance6.FontData.Name = resources.GetString("resource.Name2");
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints2")));
            this.gbFilterSettingsGuest.HeaderAppearance = appearance6;
            this.gbFilterSettingsGuest.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbFilterSettingsGuest.Name = "gbFilterSettingsGuest";
            this.gbFilterSettingsGuest.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlContracts
            // 
            this.gbpnlContracts.Controls.Add(this.dispoContractTypeTree1);
            this.gbpnlContracts.Controls.Add(this.rbContractBoth);
            this.gbpnlContracts.Controls.Add(this.rbGuest);
            this.gbpnlContracts.Controls.Add(this.rbEnsemble);
            resources.ApplyResources(this.gbpnlContracts, "gbpnlContracts");
            this.gbpnlContracts.Name = "gbpnlContracts";
            // 
            // dispoContractTypeTree1
            // 
            this.dispoContractTypeTree1.AllCaption = null;
            resources.ApplyResources(this.dispoContractTypeTree1, "dispoContractTypeTree1");
            this.dispoContractTypeTree1.Name = "dispoContractTypeTree1";
            this.dispoContractTypeTree1.NoChecketItemsAsEmptyList = false;
            this.dispoContractTypeTree1.SelectedContractTypes = null;
            this.dispoContractTypeTree1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.Multiple;
            this.dispoContractTypeTree1.ShowBorder = true;
            // 
            // rbContractBoth
            // 
            resources.ApplyResources(this.rbContractBoth, "rbContractBoth");
            this.rbContractBoth.BackColor = System.Drawing.Color.Transparent;
            this.rbContractBoth.Checked = true;
            this.rbContractBoth.Name = "rbContractBoth";
            this.rbContractBoth.TabStop = true;
            this.rbContractBoth.UseVisualStyleBackColor = false;
            // 
            // rbGuest
            // 
            resources.ApplyResources(this.rbGuest, "rbGuest");
            this.rbGuest.BackColor = System.Drawing.Color.Transparent;
            this.rbGuest.Name = "rbGuest";
            this.rbGuest.UseVisualStyleBackColor = false;
            // 
            // rbEnsemble
            // 
            resources.ApplyResources(this.rbEnsemble, "rbEnsemble");
            this.rbEnsemble.BackColor = System.Drawing.Color.Transparent;
            this.rbEnsemble.Name = "rbEnsemble";
            this.rbEnsemble.UseVisualStyleBackColor = false;
            // 
            // pnlPlaceholderProduction
            // 
            resources.ApplyResources(this.pnlPlaceholderProduction, "pnlPlaceholderProduction");
            this.pnlPlaceholderProduction.Name = "pnlPlaceholderProduction";
            // 
            // gbProduction
            // 
            this.gbProduction.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            this.gbProduction.ContentAreaAppearance = appearance7;
            this.gbProduction.Controls.Add(this.gbpnlProduction);
            resources.ApplyResources(this.gbProduction, "gbProduction");
            this.gbProduction.ExpandedSize = new System.Drawing.Size(335, 208);
            this.gbProduction.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gbProduction.HeaderAppearance = appearance8;
            this.gbProduction.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbProduction.Name = "gbProduction";
            this.gbProduction.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlProduction
            // 
            this.gbpnlProduction.Controls.Add(this.cboProduction);
            resources.ApplyResources(this.gbpnlProduction, "gbpnlProduction");
            this.gbpnlProduction.Name = "gbpnlProduction";
            // 
            // cboProduction
            // 
            resources.ApplyResources(this.cboProduction, "cboProduction");
            this.cboProduction.Name = "cboProduction";
            this.cboProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboProduction.Properties.Buttons"))))});
            this.cboProduction.EditValueChanged += new System.EventHandler(this.cboProduction_EditValueChanged);
            // 
            // pnlPlaceholder1
            // 
            resources.ApplyResources(this.pnlPlaceholder1, "pnlPlaceholder1");
            this.pnlPlaceholder1.Name = "pnlPlaceholder1";
            // 
            // gbGeneralSettings
            // 
            this.gbGeneralSettings.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            this.gbGeneralSettings.ContentAreaAppearance = appearance9;
            this.gbGeneralSettings.Controls.Add(this.gbpnlSettings);
            resources.ApplyResources(this.gbGeneralSettings, "gbGeneralSettings");
            this.gbGeneralSettings.ExpandedSize = new System.Drawing.Size(335, 208);
            this.gbGeneralSettings.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gbGeneralSettings.HeaderAppearance = appearance10;
            this.gbGeneralSettings.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbGeneralSettings.Name = "gbGeneralSettings";
            this.gbGeneralSettings.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlSettings
            // 
            this.gbpnlSettings.Controls.Add(this.extendedPeriodPickerVertical1);
            this.gbpnlSettings.Controls.Add(this.lblPeriod);
            this.gbpnlSettings.Controls.Add(this.cboGroup);
            this.gbpnlSettings.Controls.Add(this.cboSelection);
            this.gbpnlSettings.Controls.Add(this.cboSeason);
            this.gbpnlSettings.Controls.Add(this.lblOwner);
            this.gbpnlSettings.Controls.Add(this.cboDepartment);
            this.gbpnlSettings.Controls.Add(this.lblwdFilterGeneral);
            this.gbpnlSettings.Controls.Add(this.lblSelection);
            this.gbpnlSettings.Controls.Add(this.lblDepartment);
            this.gbpnlSettings.Controls.Add(this.lblSeason);
            resources.ApplyResources(this.gbpnlSettings, "gbpnlSettings");
            this.gbpnlSettings.Name = "gbpnlSettings";
            // 
            // extendedPeriodPickerVertical1
            // 
            this.extendedPeriodPickerVertical1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.extendedPeriodPickerVertical1, "extendedPeriodPickerVertical1");
            this.extendedPeriodPickerVertical1.Name = "extendedPeriodPickerVertical1";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.BackColor = System.Drawing.Color.Transparent;
            this.lblPeriod.Name = "lblPeriod";
            // 
            // cboGroup
            // 
            resources.ApplyResources(this.cboGroup, "cboGroup");
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.PopupControlHeight = 300;
            this.cboGroup.PopupControlWidth = 146;
            this.cboGroup.Tree = null;
            // 
            // cboSelection
            // 
            resources.ApplyResources(this.cboSelection, "cboSelection");
            this.cboSelection.Name = "cboSelection";
            this.cboSelection.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSelection.Properties.Buttons"))), resources.GetString("cboSelection.Properties.Buttons1"), ((int)(resources.GetObject("cboSelection.Properties.Buttons2"))), ((bool)(resources.GetObject("cboSelection.Properties.Buttons3"))), ((bool)(resources.GetObject("cboSelection.Properties.Buttons4"))), ((bool)(resources.GetObject("cboSelection.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboSelection.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboSelection.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cboSelection.Properties.Buttons8"), resources.GetString("cboSelection.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboSelection.Properties.Buttons10"))), ((bool)(resources.GetObject("cboSelection.Properties.Buttons11"))))});
            this.cboSelection.Properties.NullValuePrompt = resources.GetString("cboSelection.Properties.NullValuePrompt");
            this.cboSelection.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboSelection.Properties.NullValuePromptShowForEmptyValue")));
            this.cboSelection.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboSelection_Properties_ButtonClick);
            this.cboSelection.EditValueChanged += new System.EventHandler(this.cboSelection_EditValueChanged);
            // 
            // cboSeason
            // 
            resources.ApplyResources(this.cboSeason, "cboSeason");
            this.cboSeason.Name = "cboSeason";
            this.cboSeason.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboSeason.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSeason.Properties.Buttons"))), resources.GetString("cboSeason.Properties.Buttons1"), ((int)(resources.GetObject("cboSeason.Properties.Buttons2"))), ((bool)(resources.GetObject("cboSeason.Properties.Buttons3"))), ((bool)(resources.GetObject("cboSeason.Properties.Buttons4"))), ((bool)(resources.GetObject("cboSeason.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboSeason.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboSeason.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("cboSeason.Properties.Buttons8"), resources.GetString("cboSeason.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboSeason.Properties.Buttons10"))), ((bool)(resources.GetObject("cboSeason.Properties.Buttons11"))))});
            this.cboSeason.Properties.NullValuePrompt = resources.GetString("cboSeason.Properties.NullValuePrompt");
            this.cboSeason.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboSeason.Properties.NullValuePromptShowForEmptyValue")));
            this.cboSeason.EditValueChanged += new System.EventHandler(this.cboSeason_EditValueChanged);
            // 
            // lblOwner
            // 
            resources.ApplyResources(this.lblOwner, "lblOwner");
            this.lblOwner.BackColor = System.Drawing.Color.Transparent;
            this.lblOwner.Name = "lblOwner";
            // 
            // cboDepartment
            // 
            resources.ApplyResources(this.cboDepartment, "cboDepartment");
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartment.Properties.Buttons"))), resources.GetString("cboDepartment.Properties.Buttons1"), ((int)(resources.GetObject("cboDepartment.Properties.Buttons2"))), ((bool)(resources.GetObject("cboDepartment.Properties.Buttons3"))), ((bool)(resources.GetObject("cboDepartment.Properties.Buttons4"))), ((bool)(resources.GetObject("cboDepartment.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboDepartment.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboDepartment.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("cboDepartment.Properties.Buttons8"), resources.GetString("cboDepartment.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboDepartment.Properties.Buttons10"))), ((bool)(resources.GetObject("cboDepartment.Properties.Buttons11"))))});
            this.cboDepartment.Properties.NullValuePrompt = resources.GetString("cboDepartment.Properties.NullValuePrompt");
            this.cboDepartment.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboDepartment.Properties.NullValuePromptShowForEmptyValue")));
            this.cboDepartment.EditValueChanged += new System.EventHandler(this.cboDepartment_SelectedValueChanged);
            // 
            // lblwdFilterGeneral
            // 
            this.lblwdFilterGeneral.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblwdFilterGeneral, "lblwdFilterGeneral");
            this.lblwdFilterGeneral.Name = "lblwdFilterGeneral";
            // 
            // lblSelection
            // 
            resources.ApplyResources(this.lblSelection, "lblSelection");
            this.lblSelection.BackColor = System.Drawing.Color.Transparent;
            this.lblSelection.Name = "lblSelection";
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartment.Name = "lblDepartment";
            // 
            // lblSeason
            // 
            resources.ApplyResources(this.lblSeason, "lblSeason");
            this.lblSeason.BackColor = System.Drawing.Color.Transparent;
            this.lblSeason.Name = "lblSeason";
            // 
            // tspnlSettings
            // 
            resources.ApplyResources(this.tspnlSettings, "tspnlSettings");
            this.tspnlSettings.Name = "tspnlSettings";
            this.tspnlSettings.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlSettings.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ctrlAddressPlan
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLeft);
            this.MinimumSize = new System.Drawing.Size(285, 200);
            this.Name = "ctrlAddressPlan";
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.pnlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilterSettingsFunctions)).EndInit();
            this.gbFilterSettingsFunctions.ResumeLayout(false);
            this.gbpnlFunctions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilterSettingsSex)).EndInit();
            this.gbFilterSettingsSex.ResumeLayout(false);
            this.gbpnlSex.ResumeLayout(false);
            this.gbpnlSex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilterSettingsGuest)).EndInit();
            this.gbFilterSettingsGuest.ResumeLayout(false);
            this.gbpnlContracts.ResumeLayout(false);
            this.gbpnlContracts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbProduction)).EndInit();
            this.gbProduction.ResumeLayout(false);
            this.gbpnlProduction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneralSettings)).EndInit();
            this.gbGeneralSettings.ResumeLayout(false);
            this.gbpnlSettings.ResumeLayout(false);
            this.gbpnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSeason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbFilterSettingsFunctions;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlFunctions;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbFilterSettingsSex;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlSex;
        private System.Windows.Forms.RadioButton rbSexBoth;
        private System.Windows.Forms.RadioButton rbMale;
        private System.Windows.Forms.RadioButton rbFemale;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbFilterSettingsGuest;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlContracts;
        private System.Windows.Forms.RadioButton rbContractBoth;
        private System.Windows.Forms.RadioButton rbGuest;
        private System.Windows.Forms.RadioButton rbEnsemble;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbGeneralSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlSettings;
        private System.Windows.Forms.LabelWithDivider lblwdFilterGeneral;
        private System.Windows.Forms.Label lblSeason;
        private System.Windows.Forms.Label lblSelection;
        private System.Windows.Forms.ToolStripPanel tspnlSettings;
        private System.Windows.Forms.Panel pnlPlaceholder3;
        private System.Windows.Forms.Panel pnlPlaceholder2;
        private System.Windows.Forms.Panel pnlPlaceholder1;
        private DevExpress.XtraEditors.LookUpEdit cboSelection;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Panel pnlPlaceholderProduction;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbProduction;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlProduction;
        private Jalbeno.Core.Controls.Filter.DispoContractTypeTree dispoContractTypeTree1;
        private DevExpress.XtraEditors.LookUpEdit cboDepartment;
        private DevExpress.XtraEditors.LookUpEdit cboProduction;
        private System.Windows.Forms.Label lblOwner;
        private DevExpress.XtraEditors.LookUpEdit cboSeason;
        private Jalbeno.Core.Controls.Filter.ctrlContactCategoryTreeView ctrlContactCategoryTreeView1;
        private Jalbeno.Core.Controls.Filter.DropDownTree cboGroup;
        private Jalbeno.Core.Forms.ExtendedPeriodPickerVertical extendedPeriodPickerVertical1;
        private System.Windows.Forms.Label lblPeriod;
    }
}
