using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Kontakt.Vertraege.Pages;

namespace Jalbeno.Kontakt.Contracts.Pages {
    internal class ctrlTimeAccountForwads : ContractDetailsPage, IContractControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Eigene Felder

        private C1.Win.C1FlexGrid.C1FlexGrid grAnsprueche;
        private LabelWithDivider lblAnsprueche;
        DataClasses.Perso.ts_DataZeitkontenMonat_C m_zeitkontenMonatDAL;
        private System.Windows.Forms.Label lblKonto;
        private TextBox txtHandicappedLeaveDays;
        private Label lblHandicappedLeaveDays;
        private TextBox txtSonderurlaub;
        private Label lblSonderurlaub;
        private BindingSource bsAnsprueche;
        private ctrlDataClassGrid grid;
        private DevExpress.XtraEditors.LookUpEdit cboTimeAccount;
        private System.Collections.Generic.List<ts_DataJahresabschluss> m_abschluesse;
        private System.Windows.Forms.BindingSource bsContract;

        #endregion

        #region Öffentliche Ereignisse

        public ctrlTimeAccountForwads() {
            // This call is required by the designer.
            InitializeComponent();
            if (DesignUtilities.InDesignMode)
                return;

            // Add any initialization after the InitializeComponent() call
            cboTimeAccount.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            this.cboTimeAccount.Properties.DisplayMember = "Name";
            cboTimeAccount.Properties.ShowHeader = false;

            // Grid initialisieren
            InitAnspruecheGrid();
            bsContract.DataSource = typeof(ts_DataPersContractPerso);
            txtSonderurlaub.DataBindings.Add("Text", bsContract, "SpecialLeaveDays");
            txtHandicappedLeaveDays.DataBindings.Add("Text", bsContract, "HandicappedLeaveDays");
        }
        #endregion

        #region Überschriebene Methoden

        protected override void OnContractChanged() {
            cboTimeAccount.EditValue = null;
            SetModule(this.Contract.ModulGruppe.Modul);
            txtSonderurlaub.Enabled = IsContractEditable;
            txtHandicappedLeaveDays.Enabled = IsContractEditable;

            if (this.Contract.ContractPerso != null)
                bsContract.DataSource = this.Contract.ContractPerso;
            else
                bsContract.DataSource = typeof(ts_DataPersContractPerso);
        }
        protected override void OnBeforeSaving() {
            bsContract.EndEdit();
            grid.TrySaveUnsavedData();
        }
        #endregion

        #region Initializiation

        private void SetModule(ts_Module module) {
            cboTimeAccount.Properties.DataSource =
                ts_evt.BasicCache.GetData_C<DataClasses.Perso.ts_DataZeitkonten_C>(
                        ts_BasicData.ts_DataZeitkonten).Where(
                            n => (n.Module == ts_Module.None || n.Module.IsFlaggedWith(module))
                                 &&
                                 (n.Formula.EqualsAny(ts_DataZeitkonten.eFormula.Standard, ts_DataZeitkonten.eFormula.Stechuhr, ts_DataZeitkonten.eFormula.ClassicNight, ts_DataZeitkonten.eFormula.Mibenix) || n.IsCredit)).
                    ToList();

            cboTimeAccount.SelectFirstItem();
        }

        private void InitAnspruecheGrid() {
            grid.Columns.Add(new UnboundGridColumn("#YearMonth", PersoInfoPage_SR.Column_Period_Caption, typeof(int), GetPeriod, SetPeriod) {
                Width = 200,
                LookupConfigurationData = new GridColumnLookupConfiguration {
                    DisplayMember = "PeriodMonth",
                    ColumnNames = "PeriodMonth",
                    AllowNull = false,
                    AutoComplete = true,
                    DynamicDataSource = Periods
                }
            });

            grid.Columns.Add(new LookupGridColumn("ZmType", PersoInfoPage_SR.Column_AccountType_Caption, typeof(ts_DataZeitkontenMonat.eZmType), 100, new GridColumnLookupConfiguration {
                AllowNull = false,
                AutoComplete = true,
                ColumnNames = "Value",
                DataSource = new[] { 
                    new KeyValuePair<ts_DataZeitkontenMonat.eZmType, string>(ts_DataZeitkontenMonat.eZmType.Manual, ts_DataZeitkontenMonat.eZmType.Manual.ConvertToString()),
                    new KeyValuePair<ts_DataZeitkontenMonat.eZmType, string>(ts_DataZeitkontenMonat.eZmType.Equalization, ts_DataZeitkontenMonat.eZmType.Equalization.ConvertToString()),
                },
                DisplayMember = "Value",
                ValueMember = "Key"
            }));
            grid.Columns.Add(new GridColumn("ManualValue", PersoInfoPage_SR.Column_Value_Caption, typeof(float)) { Width = 100 });
            grid.Columns.Add(new GridColumn("IsManualEntry", PersoInfoPage_SR.Column_Manual_Caption, typeof(bool)) { Width = 20 });
            grid.Columns.Add(new GridColumn("Note", PersoInfoPage_SR.Column_Notes_Caption, typeof(string)) { Width = 100 });

            grid.EnableSmartSave = true;

            grid.DataSource = bsAnsprueche;
            grid.AddingNew += grid_AddingNew;
        }

        object Periods(object o)
        {
            if (this.m_abschluesse == null)
                return null;
            
            return this.m_abschluesse;
        }

        void SetPeriod(object data, object value)
        {
            var zm = data as ts_DataZeitkontenMonat;
            var yrClose = value as ts_DataJahresabschluss;
            if (zm != null && yrClose != null)
            {
                zm.JahrMonat = yrClose.VonJahrMonat;
            }
        }

        object GetPeriod(object o)
        {
            var zm = o as ts_DataZeitkontenMonat;
            if (zm != null && this.m_abschluesse != null)
            {
                var yrClose = this.m_abschluesse.FirstOrDefault(n => n.VonJahrMonat == zm.JahrMonat);
                if (yrClose != null)
                {
                    var periodText = yrClose.PeriodMonth.ToString();
                    if (yrClose.Abgeschlossen)
                        periodText = periodText.Add(Properties.Resources.ctrlTimeAccountForwads_GetPeriod_ClosedText, " (", ")");
                    return periodText;
                }
                return zm.YearMonth;
            }

            return null;
        }

        void InitAccountPeriods()
        {
            var account = cboTimeAccount.EditValue as ts_DataZeitkonten;
            if (account == null || this.Contract.ContractPerso == null || this.Contract.ContractPerso.Arbeitsbereich == null)
            {
                m_abschluesse = null;
                return;
            }

            var dap = this.Contract.ContractPerso.Arbeitsbereich.DienstplanArten;
            m_abschluesse = dap.Periods.Where(n => n.YearCloseTypeId == account.YearCloseTypeId).ToList();
        }

        void grid_AddingNew(object sender, AddingNewEventArgs e) {
            ts_DataZeitkontenMonat acc;

            acc = m_zeitkontenMonatDAL.GetNew();
            acc.Contract = this.Contract;
            acc.ZmType = ts_DataZeitkontenMonat.eZmType.Manual;
            acc.TimeAccount = (ts_DataZeitkonten)this.cboTimeAccount.EditValue;
            acc.IsManualEntry = true;
            e.NewObject = acc;
        }

        private void LoadZeitkontenMonat() {
            ts_DataZeitkonten account = cboTimeAccount.EditValue as ts_DataZeitkonten;

            if (account == null || this.Contract == null) {
                m_zeitkontenMonatDAL = null;

                bsAnsprueche.DataSource = null;
                bsAnsprueche.AllowNew = false;
                grid.AllowAddNew = false;
                grid.AllowEditing = false;
                return;
            }
            m_zeitkontenMonatDAL = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, this.Contract, account,
                new [] { ts_DataZeitkontenMonat.eZmType.Manual, ts_DataZeitkontenMonat.eZmType.Equalization }, 0);

            bsAnsprueche.DataSource = m_zeitkontenMonatDAL.ToList();
            bsAnsprueche.AllowNew = IsContractEditable || ts_DataZeitkontenMonat_C.HasGlobalWritePermission();

            grid.AllowAddNew = bsAnsprueche.AllowNew;
            grid.AllowDelete = grid.AllowAddNew;
            grid.AllowEditing = grid.AllowAddNew;
        }

        void InitTimeAccountPeriodsByDepartment()
        {
            if (this.Contract.ContractPerso == null || this.Contract.ContractPerso.Arbeitsbereich == null) return;
            
            var dap = this.Contract.ContractPerso.Arbeitsbereich.DienstplanArten;

            var timeAccount = cboTimeAccount.EditValue as ts_DataZeitkonten;
            if (timeAccount != null)
            {
                this.m_abschluesse = dap.Periods.Where(n => n.YearCloseTypeId == timeAccount.YearCloseTypeId).ToList();
                if (!this.m_abschluesse.Any()) {
                    grid.AllowAddNew = false;
                    grid.AllowEditing = false;
                }
            }
        }
        #endregion

        #region Benutzeraktionen
        private void cboTimeAccount_EditValueChanged(object sender, EventArgs e) {
            InitAccountPeriods();
            LoadData();
        }

        #endregion

        #region Interface IContractControl
        public void FinishEditing() {
            bsAnsprueche.EndEdit();
            bsContract.EndEdit();
            grid.TrySaveUnsavedData();
        }

        #endregion

        #region Private Methoden
        private void LoadData() {
            LoadZeitkontenMonat();
            InitTimeAccountPeriodsByDepartment();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlTimeAccountForwads));
            this.txtHandicappedLeaveDays = new System.Windows.Forms.TextBox();
            this.lblHandicappedLeaveDays = new System.Windows.Forms.Label();
            this.txtSonderurlaub = new System.Windows.Forms.TextBox();
            this.lblSonderurlaub = new System.Windows.Forms.Label();
            this.bsAnsprueche = new System.Windows.Forms.BindingSource(this.components);
            this.grid = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.cboTimeAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.lblAnsprueche = new System.Windows.Forms.LabelWithDivider();
            this.lblKonto = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bsAnsprueche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            this.SuspendLayout();
            // 
            // txtHandicappedLeaveDays
            // 
            resources.ApplyResources(this.txtHandicappedLeaveDays, "txtHandicappedLeaveDays");
            this.txtHandicappedLeaveDays.Name = "txtHandicappedLeaveDays";
            // 
            // lblHandicappedLeaveDays
            // 
            resources.ApplyResources(this.lblHandicappedLeaveDays, "lblHandicappedLeaveDays");
            this.lblHandicappedLeaveDays.Name = "lblHandicappedLeaveDays";
            // 
            // txtSonderurlaub
            // 
            resources.ApplyResources(this.txtSonderurlaub, "txtSonderurlaub");
            this.txtSonderurlaub.Name = "txtSonderurlaub";
            // 
            // lblSonderurlaub
            // 
            resources.ApplyResources(this.lblSonderurlaub, "lblSonderurlaub");
            this.lblSonderurlaub.Name = "lblSonderurlaub";
            // 
            // grid
            // 
            this.grid.AllowDelete = true;
            this.grid.AllowFiltering = false;
            this.grid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.grid, "grid");
            this.grid.DeleteQuestion = "Löschen?";
            this.grid.EnableCursor = false;
            this.grid.EnableDefaultCancelDialog = false;
            this.grid.EnableSmartSave = false;
            this.grid.HighLightRowAlways = false;
            this.grid.IsMenuVisible = false;
            this.grid.Name = "grid";
            this.grid.PrintOptions = null;
            this.grid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.grid.ShowPrintButton = false;
            // 
            // cboTimeAccount
            // 
            resources.ApplyResources(this.cboTimeAccount, "cboTimeAccount");
            this.cboTimeAccount.Name = "cboTimeAccount";
            this.cboTimeAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTimeAccount.Properties.Buttons"))))});
            this.cboTimeAccount.EditValueChanged += new System.EventHandler(this.cboTimeAccount_EditValueChanged);
            // 
            // lblAnsprueche
            // 
            resources.ApplyResources(this.lblAnsprueche, "lblAnsprueche");
            this.lblAnsprueche.Name = "lblAnsprueche";
            // 
            // lblKonto
            // 
            resources.ApplyResources(this.lblKonto, "lblKonto");
            this.lblKonto.Name = "lblKonto";
            // 
            // ctrlTimeAccountForwads
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblKonto);
            this.Controls.Add(this.cboTimeAccount);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.txtHandicappedLeaveDays);
            this.Controls.Add(this.lblHandicappedLeaveDays);
            this.Controls.Add(this.txtSonderurlaub);
            this.Controls.Add(this.lblSonderurlaub);
            this.Controls.Add(this.lblAnsprueche);
            this.Name = "ctrlTimeAccountForwads";
            ((System.ComponentModel.ISupportInitialize)(this.bsAnsprueche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
