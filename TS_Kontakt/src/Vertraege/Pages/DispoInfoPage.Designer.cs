using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Contracts.Pages;
using ts_Config = Jalbeno.DataClasses.ProjektDaten.ts_Config;

namespace Jalbeno.Kontakt.Vertraege.Pages {
	#region Klasse DispoInfoPage

	/// <summary>
	///   Zeigt und bearbeitet die Infos zu Disponentenverträgen.
	/// </summary>
	internal class DispoInfoPage : ContractDetailsPage {
		#region Felder

		private bool m_initialized;

		private readonly IUserService m_userService;

		#endregion

		#region Konstruktoren

		/// <summary>
		///   Erzeugt eine neue Instanz von <see cref="DispoInfoPage" />.
		/// </summary>
		public DispoInfoPage() {
			InitializeComponent();

			if (DesignUtilities.InDesignMode) return;

			cboAgency.Properties.DisplayMember = "Suchname";

			cboAgency.Properties.NullValuePrompt = Kontakt.Properties.Resources.DispoInfoPage_NoAgency;
			cboAgency.Properties.NullValuePromptShowForEmptyValue = true;

			cboAgency.Properties.ShowHeader = false;
			cboAgency.Properties.Columns.Add(new LookUpColumnInfo("Suchname", 180));
			cboAgency.Properties.Columns.Add(new LookUpColumnInfo("Vorname", 180));

			EditorButtonTools.MakeNullableEditor(cboAgency);

			InitializeCurrency();
			LoadCurrency();

			m_userService = Dependency.Resolve<IUserService>();

			ContractControls.Add(contractBasicsControl1);

			ContractControls.Add(RoleFee);
			ContractControls.Add(SeasonFee);

			RoleFee.AddingNew += RoleFeeOnAddingNew;
			RoleFee.Editing += RoleFee_Editing;

			SeasonFee.AddingNew += SeasonFeeOnAddingNew;
			SeasonFee.Editing += SeasonFeeOnEditing;

			RoleFee.ListChanged += RoleFeeOnListChanged;

		}

		void RoleFeeOnListChanged(object sender, EventArgs eventArgs)
		{
			OnListChanged();
		}


		void SeasonFeeOnEditing(object sender, DetailContractRoleFormEventArgs e)
		{
			e.EditForm = new frmFee(e.ContractRole);
		}


		void SeasonFeeOnAddingNew(object sender, DetailContractRoleFormEventArgs e)
		{
			e.EditForm = new frmFee(e.Contract);
		}


		private void RoleFee_Editing(object sender, DetailContractRoleFormEventArgs e) {
			e.EditForm = new frmContractRole(e.ContractRole);
		}

		private void RoleFeeOnAddingNew(object sender, DetailContractRoleFormEventArgs e) {
			e.EditForm = new frmContractRole(e.Contract);
		}

		/// <summary>
		///   Holt alle Fremdwährungen für die anzuzeigende Dropdownliste heraus.
		/// </summary>
		private void LoadCurrency() {
			var currencies = ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).Where(
				n => n.CurrencyUnit == CurrencyUnit.ForeignCurrency).ToList();

			if (currencies.Any()) {
				cboCurrency.Properties.DataSource = currencies;
			} else {
				cboCurrency.Visible = false;
				lblCurrency.Visible = false;
				lblCurrencyRate.Visible = false;
				txtCurrencyRate.Visible = false;
			}
		}


		#endregion

		#region Methoden

		private void InitializeCurrency() {
			cboCurrency.Properties.DisplayMember = "CurrencySymbol";
			cboCurrency.Properties.NullValuePrompt = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
			cboCurrency.Properties.NullValuePromptShowForEmptyValue = true;
			cboCurrency.Properties.NullText = cboCurrency.Properties.NullValuePrompt;

			cboCurrency.Properties.ShowHeader = false;
			cboCurrency.Properties.Columns.Add(new LookUpColumnInfo("CurrencySymbol"));
			cboCurrency.Properties.Columns.Add(new LookUpColumnInfo("CurrencyName"));
		}

		/// <summary>
		///   Tritt vor dem Wechsel des Vertrags in <see cref="ContractDetailsPage.Contract" /> auf.
		/// </summary>
		protected override void OnBeforeContractChanging() {
			Initialize();
			ResetData();
		}

		/// <summary>
		///   Tritt nach dem Wechsel des Vertrags in <see cref="ContractDetailsPage.Contract" /> auf.
		/// </summary>
		protected override void OnContractChanged() {
			SetData();
		}

		/// <summary>
		///   Tritt vor dem Speichern des Vertrags auf.
		/// </summary>
		protected override void OnBeforeSaving() {
			bsVertrag.EndEdit();
			bsContractDetail.EndEdit();
		}

		/// <summary>
		///   Liest Daten in das UI.
		/// </summary>
		private void SetData() {
			if (Contract == null) {
				cboAgency.Properties.DataSource = null;
				return;
			}

			// Wenn es Vertragsrollen (Material) gibt, die Honorare haben, darf die Fremdwährung nicht geändert werden, da die ProzentInfo beim Re-Calc des Vertrags
			// verloren geht bzw. zurückgesetzt wird.
			cboCurrency.Enabled = !Contract.ContractRolle.Any(n => n.BonusFee > 0 || n.CoverFee > 0 || n.ProbenHonorar > 0 || n.VstHonorar > 0);
			txtCurrencyRate.Enabled = cboCurrency.Enabled;

			if (Contract.ForeignCurrency != null && Contract.ForeignCurrency.CurrencySymbol != CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol) {
				cboCurrency.ForeColor = Color.Red;
			}

			cboAgency.Properties.DataSource =
				Contract.Person.ChildKontakte.Where(c => c.ChildPers != null && c.ChildPers.ContactCategory.Adressart == ts_DataContactCategory.ts_Adressart.Agency).Select(
					c => c.ChildPers).Concat(new[] {Contract.ContractDetail.Agentur}).Where(c => c != null).Distinct().ToList();

			bsVertrag.Add(Contract);
			bsContractDetail.Add(Contract.CreateContractDetail());

			cboAgency.EditValue = Contract.ContractDetail.Agentur;
		}

		/// <summary>
		///   Leert das UI.
		/// </summary>
		private void ResetData() {
			bsVertrag.Clear();
			bsContractDetail.Clear();
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		///   Holt die Überschrift zur Kennzeichnung der Anzeigeseite.
		/// </summary>
		public override string Caption {
			get { return DispoInfoPage_SR.PageCaption; }
		}

		/// <summary>
		///   Holt den Inhalt der Anzeigeseite.
		/// </summary>
		public override UserControl PageControl {
			get { return this; }
		}

		#endregion

		#region Methoden

		/// <summary>
		///   Trägt am UI notwendige Initialisierungen durch.
		/// </summary>
		[Localizable(false)]
		private void Initialize() {
			if (!m_initialized) {
				bsVertrag.DataSource = typeof (ts_DataPersContract);
				bsContractDetail.DataSource = typeof (ts_DataPersContractDetail);
				cboAgency.DataBindings.Add(new Binding("EditValue", bsContractDetail, "Agentur") {
					FormattingEnabled = true,
					NullValue = null
				});
				txtAgenturkosten.DataBindings.Add("Text", bsContractDetail, "AgentProz");
				txtAgenturkostenGastanteil.DataBindings.Add("Text", bsContractDetail, "AgentGast");
				txtHotelkostenVorstellung.DataBindings.Add("Text", bsContractDetail, "UnterkunftProVst");
				txtHotelkostenBemerkung.DataBindings.Add("Text", bsContractDetail, "Memo2");
				txtReisekostenVorstellung.DataBindings.Add("Text", bsContractDetail, "ReiseKostenProVst");
				txtReisekostenBemerkung.DataBindings.Add("Text", bsContractDetail, "Memo1");
				chkAuslaendersteuer.DataBindings.Add("Checked", bsContractDetail, "AuslaenderSteuer");
				chkHasPriority.DataBindings.Add("Checked", bsContractDetail, "HasPriority");

				cboCurrency.DataBindings.Add("EditValue", bsVertrag, "ForeignCurrency", true);
				txtCurrencyRate.DataBindings.Add("Text", bsVertrag, "CurrencyRate", true);

				pnlAgency.DataBindings.Add("Enabled", this, "IsContractEditable");
				pnlMisc.DataBindings.Add("Enabled", this, "IsContractEditable");
			}
			m_initialized = true;
		}


		/// <summary>
		///   Tritt vor dem Schließen des Anzeigepanels auf.
		/// </summary>
		/// <param name="args">Objekt mit Ereignisdaten.</param>
		public override void OnBeforeClosing(CancelEventArgs args) {
			bsVertrag.EndEdit();
			bsContractDetail.EndEdit();
		}

		private void txtReisekostenBemerkung_DoubleClick(object sender, EventArgs e) {
			IList<string> allNotes = ts_DataPersContractDetail_C.GetUsedTravelNotes();
			allNotes.Insert(0, string.Empty);
			string selected = frmSelectNote.Show(allNotes);
			if (selected != null) {
				txtReisekostenBemerkung.Text = selected;
			}
		}

		private void txtHotelkostenBemerkung_DoubleClick(object sender, EventArgs e) {
			IList<string> allNotes = ts_DataPersContractDetail_C.GetUsedHotelNotes();
			allNotes.Insert(0, string.Empty);
			string selected = frmSelectNote.Show(allNotes);
			if (selected != null) {
				txtHotelkostenBemerkung.Text = selected;
			}
		}

		#endregion

		#region Designer

		private IContainer components;
		private BindingSource bsVertrag;
		private LabelWithDivider lblHonorare;
		private TextBox txtReisekostenBemerkung;
		private Label lblAgenturkosten;
		private Label lblAgenturkostenGastanteil;
		private TextBox txtAgenturkosten;
		private TextBox txtAgenturkostenGastanteil;
		private Label lblAgentur2;
		private Label lblEinheit1;
		private Label lblReisekostenVorstellung;
		private LabelWithDivider lblAgentur1;
		private TextBox txtReisekostenVorstellung;
		private Label lblReisekostenBemerkung;
		private TextBox txtHotelkostenVorstellung;
		private LabelWithDivider lblReisekosten;
		private Label lblHotelkostenBemerkung;
		private TextBox txtHotelkostenBemerkung;
		private BindingSource bsContractDetail;
		private ContextMenuStrip mnuSpielzeiten;
		private ToolStripMenuItem mnuInsertSpielzeit;
		private TextBox txtCurrencyRate;
		private Label lblCurrency;
		private LookUpEdit cboCurrency;
		private Label label1;
		private SalaryControl SeasonFee;
		private LabelWithDivider labelWithDivider2;
		private CheckBox chkAuslaendersteuer;
		private Label label3;
		private CheckBox chkHasPriority;
		private Label label4;
		private TableLayoutPanel tableLayoutPanel1;
		private SalaryControl RoleFee;
		private LabelWithDivider labelWithDivider1;
		private Panel pnlAgency;
		private LookUpEdit cboAgency;
		private Panel pnlMisc;
		private Label label6;
		private Label label5;
		private LabelWithDivider labelWithDivider3;
		private ContractBasicsControl contractBasicsControl1;
		private Label lblCurrencyRate;

		/// <summary>
		///   Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof (DispoInfoPage));
			this.bsVertrag = new BindingSource(this.components);
			this.txtReisekostenBemerkung = new TextBox();
			this.lblAgenturkosten = new Label();
			this.lblAgenturkostenGastanteil = new Label();
			this.txtAgenturkosten = new TextBox();
			this.txtAgenturkostenGastanteil = new TextBox();
			this.lblAgentur2 = new Label();
			this.lblEinheit1 = new Label();
			this.lblReisekostenVorstellung = new Label();
			this.txtReisekostenVorstellung = new TextBox();
			this.lblReisekostenBemerkung = new Label();
			this.txtHotelkostenVorstellung = new TextBox();
			this.lblHotelkostenBemerkung = new Label();
			this.txtHotelkostenBemerkung = new TextBox();
			this.bsContractDetail = new BindingSource(this.components);
			this.lblReisekosten = new LabelWithDivider();
			this.lblAgentur1 = new LabelWithDivider();
			this.lblHonorare = new LabelWithDivider();
			this.mnuSpielzeiten = new ContextMenuStrip(this.components);
			this.mnuInsertSpielzeit = new ToolStripMenuItem();
			this.txtCurrencyRate = new TextBox();
			this.lblCurrency = new Label();
			this.cboCurrency = new LookUpEdit();
			this.label1 = new Label();
			this.SeasonFee = new SalaryControl();
			this.labelWithDivider2 = new LabelWithDivider();
			this.chkAuslaendersteuer = new CheckBox();
			this.label3 = new Label();
			this.chkHasPriority = new CheckBox();
			this.label4 = new Label();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.pnlAgency = new Panel();
			this.lblCurrencyRate = new Label();
			this.cboAgency = new LookUpEdit();
			this.pnlMisc = new Panel();
			this.label6 = new Label();
			this.label5 = new Label();
			this.labelWithDivider3 = new LabelWithDivider();
			this.RoleFee = new SalaryControl();
			this.labelWithDivider1 = new LabelWithDivider();
			this.contractBasicsControl1 = new ContractBasicsControl();
			((ISupportInitialize) (this.bsVertrag)).BeginInit();
			((ISupportInitialize) (this.bsContractDetail)).BeginInit();
			this.mnuSpielzeiten.SuspendLayout();
			((ISupportInitialize) (this.cboCurrency.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlAgency.SuspendLayout();
			((ISupportInitialize) (this.cboAgency.Properties)).BeginInit();
			this.pnlMisc.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtReisekostenBemerkung
			// 
			resources.ApplyResources(this.txtReisekostenBemerkung, "txtReisekostenBemerkung");
			this.txtReisekostenBemerkung.Name = "txtReisekostenBemerkung";
			this.txtReisekostenBemerkung.DoubleClick += new EventHandler(this.txtReisekostenBemerkung_DoubleClick);
			// 
			// lblAgenturkosten
			// 
			resources.ApplyResources(this.lblAgenturkosten, "lblAgenturkosten");
			this.lblAgenturkosten.Name = "lblAgenturkosten";
			// 
			// lblAgenturkostenGastanteil
			// 
			resources.ApplyResources(this.lblAgenturkostenGastanteil, "lblAgenturkostenGastanteil");
			this.lblAgenturkostenGastanteil.Name = "lblAgenturkostenGastanteil";
			// 
			// txtAgenturkosten
			// 
			resources.ApplyResources(this.txtAgenturkosten, "txtAgenturkosten");
			this.txtAgenturkosten.Name = "txtAgenturkosten";
			// 
			// txtAgenturkostenGastanteil
			// 
			resources.ApplyResources(this.txtAgenturkostenGastanteil, "txtAgenturkostenGastanteil");
			this.txtAgenturkostenGastanteil.Name = "txtAgenturkostenGastanteil";
			// 
			// lblAgentur2
			// 
			resources.ApplyResources(this.lblAgentur2, "lblAgentur2");
			this.lblAgentur2.Name = "lblAgentur2";
			// 
			// lblEinheit1
			// 
			resources.ApplyResources(this.lblEinheit1, "lblEinheit1");
			this.lblEinheit1.Name = "lblEinheit1";
			this.lblEinheit1.TabStop = true;
			// 
			// lblReisekostenVorstellung
			// 
			resources.ApplyResources(this.lblReisekostenVorstellung, "lblReisekostenVorstellung");
			this.lblReisekostenVorstellung.Name = "lblReisekostenVorstellung";
			// 
			// txtReisekostenVorstellung
			// 
			resources.ApplyResources(this.txtReisekostenVorstellung, "txtReisekostenVorstellung");
			this.txtReisekostenVorstellung.Name = "txtReisekostenVorstellung";
			// 
			// lblReisekostenBemerkung
			// 
			resources.ApplyResources(this.lblReisekostenBemerkung, "lblReisekostenBemerkung");
			this.lblReisekostenBemerkung.Name = "lblReisekostenBemerkung";
			// 
			// txtHotelkostenVorstellung
			// 
			resources.ApplyResources(this.txtHotelkostenVorstellung, "txtHotelkostenVorstellung");
			this.txtHotelkostenVorstellung.Name = "txtHotelkostenVorstellung";
			// 
			// lblHotelkostenBemerkung
			// 
			resources.ApplyResources(this.lblHotelkostenBemerkung, "lblHotelkostenBemerkung");
			this.lblHotelkostenBemerkung.Name = "lblHotelkostenBemerkung";
			// 
			// txtHotelkostenBemerkung
			// 
			resources.ApplyResources(this.txtHotelkostenBemerkung, "txtHotelkostenBemerkung");
			this.txtHotelkostenBemerkung.Name = "txtHotelkostenBemerkung";
			this.txtHotelkostenBemerkung.DoubleClick += new EventHandler(this.txtHotelkostenBemerkung_DoubleClick);
			// 
			// lblReisekosten
			// 
			resources.ApplyResources(this.lblReisekosten, "lblReisekosten");
			this.lblReisekosten.Name = "lblReisekosten";
			// 
			// lblAgentur1
			// 
			resources.ApplyResources(this.lblAgentur1, "lblAgentur1");
			this.lblAgentur1.Name = "lblAgentur1";
			// 
			// lblHonorare
			// 
			resources.ApplyResources(this.lblHonorare, "lblHonorare");
			this.lblHonorare.Name = "lblHonorare";
			// 
			// mnuSpielzeiten
			// 
			this.mnuSpielzeiten.Items.AddRange(new ToolStripItem[] {
				this.mnuInsertSpielzeit});
			this.mnuSpielzeiten.Name = "mnuSpielzeiten";
			resources.ApplyResources(this.mnuSpielzeiten, "mnuSpielzeiten");
			// 
			// mnuInsertSpielzeit
			// 
			this.mnuInsertSpielzeit.Name = "mnuInsertSpielzeit";
			resources.ApplyResources(this.mnuInsertSpielzeit, "mnuInsertSpielzeit");
			// 
			// txtCurrencyRate
			// 
			resources.ApplyResources(this.txtCurrencyRate, "txtCurrencyRate");
			this.txtCurrencyRate.Name = "txtCurrencyRate";
			// 
			// lblCurrency
			// 
			resources.ApplyResources(this.lblCurrency, "lblCurrency");
			this.lblCurrency.Name = "lblCurrency";
			// 
			// cboCurrency
			// 
			resources.ApplyResources(this.cboCurrency, "cboCurrency");
			this.cboCurrency.Name = "cboCurrency";
			this.cboCurrency.Properties.Appearance.ForeColor = ((Color) (resources.GetObject("cboCurrency.Properties.Appearance.ForeColor")));
			this.cboCurrency.Properties.Appearance.Options.UseForeColor = true;
			this.cboCurrency.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines) (resources.GetObject("cboCurrency.Properties.Buttons"))))});
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SeasonFee
			// 
			resources.ApplyResources(this.SeasonFee, "SeasonFee");
			this.SeasonFee.FeeEntryTypes = ts_DataPersContractRolle.FeeEntryType.SeasonFee;
			this.SeasonFee.IsContractEditable = false;
			this.SeasonFee.Name = "SeasonFee";
			// 
			// labelWithDivider2
			// 
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
			// 
			// chkAuslaendersteuer
			// 
			resources.ApplyResources(this.chkAuslaendersteuer, "chkAuslaendersteuer");
			this.chkAuslaendersteuer.Name = "chkAuslaendersteuer";
			this.chkAuslaendersteuer.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// chkHasPriority
			// 
			resources.ApplyResources(this.chkHasPriority, "chkHasPriority");
			this.chkHasPriority.Name = "chkHasPriority";
			this.chkHasPriority.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pnlAgency, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlMisc, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pnlAgency
			// 
			this.pnlAgency.Controls.Add(this.lblCurrencyRate);
			this.pnlAgency.Controls.Add(this.lblCurrency);
			this.pnlAgency.Controls.Add(this.cboAgency);
			this.pnlAgency.Controls.Add(this.lblAgentur1);
			this.pnlAgency.Controls.Add(this.cboCurrency);
			this.pnlAgency.Controls.Add(this.lblAgentur2);
			this.pnlAgency.Controls.Add(this.txtCurrencyRate);
			this.pnlAgency.Controls.Add(this.lblAgenturkosten);
			this.pnlAgency.Controls.Add(this.labelWithDivider2);
			this.pnlAgency.Controls.Add(this.lblEinheit1);
			this.pnlAgency.Controls.Add(this.txtAgenturkostenGastanteil);
			this.pnlAgency.Controls.Add(this.label3);
			this.pnlAgency.Controls.Add(this.chkAuslaendersteuer);
			this.pnlAgency.Controls.Add(this.txtAgenturkosten);
			this.pnlAgency.Controls.Add(this.lblAgenturkostenGastanteil);
			this.pnlAgency.Controls.Add(this.label4);
			this.pnlAgency.Controls.Add(this.chkHasPriority);
			resources.ApplyResources(this.pnlAgency, "pnlAgency");
			this.pnlAgency.Name = "pnlAgency";
			// 
			// lblCurrencyRate
			// 
			resources.ApplyResources(this.lblCurrencyRate, "lblCurrencyRate");
			this.lblCurrencyRate.Name = "lblCurrencyRate";
			// 
			// cboAgency
			// 
			resources.ApplyResources(this.cboAgency, "cboAgency");
			this.cboAgency.Name = "cboAgency";
			this.cboAgency.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines) (resources.GetObject("cboAgency.Properties.Buttons"))))});
			// 
			// pnlMisc
			// 
			this.pnlMisc.Controls.Add(this.label6);
			this.pnlMisc.Controls.Add(this.label5);
			this.pnlMisc.Controls.Add(this.label1);
			this.pnlMisc.Controls.Add(this.txtHotelkostenBemerkung);
			this.pnlMisc.Controls.Add(this.txtReisekostenVorstellung);
			this.pnlMisc.Controls.Add(this.lblReisekostenVorstellung);
			this.pnlMisc.Controls.Add(this.lblReisekostenBemerkung);
			this.pnlMisc.Controls.Add(this.txtHotelkostenVorstellung);
			this.pnlMisc.Controls.Add(this.txtReisekostenBemerkung);
			this.pnlMisc.Controls.Add(this.lblHotelkostenBemerkung);
			this.pnlMisc.Controls.Add(this.labelWithDivider3);
			this.pnlMisc.Controls.Add(this.lblReisekosten);
			resources.ApplyResources(this.pnlMisc, "pnlMisc");
			this.pnlMisc.Name = "pnlMisc";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// labelWithDivider3
			// 
			resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
			this.labelWithDivider3.Name = "labelWithDivider3";
			// 
			// RoleFee
			// 
			resources.ApplyResources(this.RoleFee, "RoleFee");
			this.RoleFee.FeeEntryTypes = ts_DataPersContractRolle.FeeEntryType.RoleFee | ts_DataPersContractRolle.FeeEntryType.PerformanceFee;
			this.RoleFee.IsContractEditable = false;
			this.RoleFee.Name = "RoleFee";
			// 
			// labelWithDivider1
			// 
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// contractBasicsControl1
			// 
			resources.ApplyResources(this.contractBasicsControl1, "contractBasicsControl1");
			this.contractBasicsControl1.IsContractEditable = false;
			this.contractBasicsControl1.Name = "contractBasicsControl1";
			// 
			// DispoInfoPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.RoleFee);
			this.Controls.Add(this.labelWithDivider1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.SeasonFee);
			this.Controls.Add(this.lblHonorare);
			this.Controls.Add(this.contractBasicsControl1);
			this.Name = "DispoInfoPage";
			((ISupportInitialize) (this.bsVertrag)).EndInit();
			((ISupportInitialize) (this.bsContractDetail)).EndInit();
			this.mnuSpielzeiten.ResumeLayout(false);
			((ISupportInitialize) (this.cboCurrency.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.pnlAgency.ResumeLayout(false);
			this.pnlAgency.PerformLayout();
			((ISupportInitialize) (this.cboAgency.Properties)).EndInit();
			this.pnlMisc.ResumeLayout(false);
			this.pnlMisc.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
