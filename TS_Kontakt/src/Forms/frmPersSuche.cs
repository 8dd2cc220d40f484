/*
 * A contact search view: the constructor stores the injected services, sets the two mail setting
 * keys, keeps the result count in step with grid filtering, and turns every resolved
 * IPersonFilterControl into an extra tab page that reloads its data whenever that tab is selected.
 * The Init methods fill the criteria combo boxes from the basic cache or from live collections on
 * ts_evt.aktConnection, and each box's text change is routed to Standard_TextChange. Two
 * DataGridView editors are built column by column: one for additional-info conditions and one for
 * combining saved distribution queries. initTextfelder clears every entered criterion by walking
 * the control tree recursively.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Aspose.Words;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Common.Logging;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Infragistics.Win.UltraWinSchedule;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Mailing;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Mailing;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Kontakt.Properties;
using Thought.vCards;
using DataColumn = System.Data.DataColumn;
using lCase = Jalbeno.DataClasses.Global.lCase;


#endregion

namespace Jalbeno.Kontakt.Forms
{
    [ViewInfo(Name = "Kontaktsuche", Id = "Jalbeno.Kontakt.Forms.frmPersSuche", RequiredPermissions = "ABPersKom")]
    public partial class frmPersSuche : ViewBase
    {
        #region Members

        private SortableBindingList<ts_DataPersonal> m_dataSource;

        /// <summary>
        /// maximale Anzahl der Adressen pro Brief
        /// </summary>
        private int maxData = 1000;

        private frmMailView m_mailForm = null;
        /// <summary>
        /// Created empty in the constructor, so it is non-null after any run-time construction; in
        /// design mode the constructor returns first and it stays null.
        /// </summary>
        private List<ts_DataPersonal> m_cacheDataSource = null;
        private bool m_breakSearch;
        private readonly IMessageService m_messageService;
        private readonly ILog m_log;
        private readonly ICommandService m_commandService;
        private readonly IMailMergeService m_mailMergeService;
        private readonly ISettingsService m_settingsService;
        private readonly IContactService m_contactService;
        /// <summary>
        /// Static, yet assigned in every constructor call, so all instances share one object; each
        /// call stores the same key and section, so the values never differ between instances.
        /// </summary>
        private static SettingsInfo m_mailParameterSettingsInfo;
        private static SettingsInfo m_mailingSettingsInfo;
        /// <summary>
        /// Sorted ascending by Sort in the constructor; InitializePages adds one tab page per entry
        /// in that same order, so tab order follows Sort.
        /// </summary>
        private readonly List<IPersonFilterControl> m_personFilterControls;
        /// <summary>
        /// Holds code/name pairs ordered by country name; InitCboLand binds this list directly as
        /// the data source of cbo_Land.
        /// </summary>
        private IList m_countries;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private TabControl tabPersSuche;
        private TabPage tpDispo;
        private Label lblLand;
        private TextBox txtNachname;
        private TextBox txtOrt;
        private TextBox txtPlz;
        private TextBox txtVorname;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox cbo_PersKat;
        private Label label5;
        private GroupBox gbSearchZusatz;
        private DataGridView grid_ZusatzinfoSuche;
        private Button btn_ZusatzSuche;
        private ContextMenuStrip cMnuSQL;
        private ToolStripMenuItem mnuGleich;
        private ToolStripMenuItem mnuLikeStart;
        private ToolStripMenuItem mnuUngleich;
        private ToolStripMenuItem mnuSounds;
        private LinkLabel llblPlzLand;
        private LinkLabel llbalVorname;
        private LinkLabel llblNachname;
        private LinkLabel llblOrt;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private TextBox txtPFunktion;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel2;
        private GroupBox groupBox3;
        private TabPage tpKontakte;
        private TextBox txtBetreff;
        private LinkLabel llblBetreff;
        private Label label1;
        private ComboBox cbo_Notiztyp;
        private GroupBox gbSearchNote;
        private ComboBox cbo_Serienbriefe;
        private LinkLabel linkLabel5;
        private Label lbl_Benutzergruppe;
        private Label lbl_Serienbrief;
        private Label lbl_Notiztyp;
        private Label lbl_Datum;
        private DateTimePicker dateNotizVon;
        private DateTimePicker dateNotizBis;
        private ComboBox cbo_Benutzergruppe;
        private DateTimePicker dateKontaktbis;
        private DateTimePicker dateKontaktvon;
        private Label label4;
        private Label label6;
        private CheckBox cb_eigPersH;
        private Label label3;
        private CheckBox cb_eigKontakte;
        private Label label2;
        private ContextMenuStrip cMnuSerienBrief;
        private ToolStripMenuItem diesenSerienbriefLoeschenToolStripMenuItem;
        private TabPage tpGenerator;
        private GroupBox gbSearchKombi;
        private LinkLabel linkLabel3;
        private DataGridView grid_KombiSuche;
        private Button btn_AbfrAus;
        private Button btn_aktAbfsp;
        private CheckBox cb_spEigene;
        private ContextMenuStrip cMnuKombiSuche;
        private ToolStripMenuItem dieseAbfrageEndgültigLöschenToolStripMenuItem;
        private ToolStripMenuItem selektierteAbfrageZurBearbeitungLadenToolStripMenuItem;
        private ToolStripMenuItem geänderteAbfrageSpeichernToolStripMenuItem;
        private ToolStripMenuItem bezeichnungDieserAbfrageÄndernToolStripMenuItem;
        private ToolStripMenuItem ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip cMnuErgebnisliste;
        private ToolStripMenuItem cMnuOpen;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem mItemSBrieferstellen;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem BearbeitentoolStripMenuItem;
        private ToolStripMenuItem mailingToolStripMenuItem;
        private ToolStripMenuItem exportierenToolStripMenuItem;
        private ToolStripMenuItem optionenToolStripMenuItem;
        private ToolStripMenuItem EinfacheAnsichtMenuItem;
        private ToolStripMenuItem filterEntfernenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem nichtFreigegebeneAnzeigenToolStripMenuItem;
        private ToolStripMenuItem inaktiveAnzeigenToolStripMenuItem;
        private ToolStripMenuItem umlauteIgnorierenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripComboBox toolStripComboBox2;
        private ToolStripMenuItem ausgabefelderToolStripMenuItem;
        private ToolStrip toolStrip2;
        private ToolStripButton ts_NeuerKontakt;
        private ToolStripButton ts_DetailOeffnen;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripLabel lblSuchen;
        private ToolStripTextBox ts_txt_Suchen;
        private ToolStripMenuItem cMnuMail;
        private ToolStripMenuItem cMnuLetter;
        private ToolStripMenuItem selektierteZeilenEntfernenToolStripMenuItem;
        private Timer timer1;
        private LinkLabel lblTelFaxMail;
        private TextBox txtTelFaxMail;
        private ToolStripMenuItem outlookToolStripMenuItem;
        private LookUpEdit cbo_Land;
        private ToolStripMenuItem maxAnzahlAngezeigterKontakteToolStripMenuItem;
        private ToolStripMenuItem tsmiCreateMailMergeDoc;
        private ToolStripMenuItem tsmiMailingNew;
        private ctrlDataClassGrid dg;
        private ToolStripMenuItem tsmiGridPrint;
        private ContextMenuStrip ctxColHeader;
        private ToolStripMenuItem btnEditColsToolStripMenuItem;
        private ToolStripMenuItem tsmiMailingNewToAllAddresses;

        #endregion

        #region Constructors

        /// <summary>
        /// Dependencies are stored only after the design-mode check, so a designer-created instance
        /// has null services, a null filter list and no plug-in tabs.
        /// </summary>
        public frmPersSuche(ICommandService commandService, IMessageService messageService, ILog log,
            IMailMergeService mailMergeService, ISettingsService settingsService, IContactService contactService)
        {
            // Runs before the design-mode check so the designer still gets all child controls to
            // draw.
            InitializeComponent();

            if (DesignUtilities.InDesignMode)
                return;

            m_cacheDataSource = new List<ts_DataPersonal>();

            Caption = Resources.frmPersSuche_ViewCaption;

            // Right-click on result rows in dg opens cMnuErgebnisliste.
            dg.DataContextMenu = cMnuErgebnisliste;

            m_mailingSettingsInfo = new SettingsInfo { Key = @"SendMailAccount", Section = @"DutyRoster" };
            m_mailParameterSettingsInfo = new SettingsInfo { Key = @"mailParameter", Section = @"PersSuche" };
            // After every filter change on the grid, SetCount runs, so the shown number tracks the
            // filtered rows rather than the loaded ones.
            dg.Grid.AfterFilter += Grid_AfterFilter;
            m_commandService = commandService;
            m_messageService = messageService;
            m_mailMergeService = mailMergeService;
            m_settingsService = settingsService;
            m_contactService = contactService;
            m_log = log;


            // Every registered IPersonFilterControl is resolved at once; when several share a Sort
            // value, they keep the order ResolveAll returned them in.
            m_personFilterControls = Dependency.ResolveAll<IPersonFilterControl>()
                .OrderBy(n => n.Sort)
                .ToList();

            // Must come after the filter controls are resolved, because it iterates
            // m_personFilterControls.
            InitializePages();
        }

        #endregion


        /// <summary>
        /// Each filter control is cast to Control, so a resolved implementation that is not a
        /// WinForms control throws InvalidCastException here. Setting Parent makes the control the
        /// first child of its new page, which is the position tabPersSuche_Selected reads. The page
        /// takes the form's back color so it matches the built-in pages.
        /// </summary>
        private void InitializePages()
        {
            foreach (IPersonFilterControl control in m_personFilterControls)
            {
                TabPage tp = new TabPage(control.Caption) {UseVisualStyleBackColor = true};
                Control ctrl = (Control) control;
                ctrl.Dock = DockStyle.Fill;
                ctrl.Parent = tp;
                tp.BackColor = BackColor;
                tabPersSuche.TabPages.Add(tp);
            }
            // Attached once, after all pages exist, so selecting any page, built-in or plug-in,
            // reaches the handler.
            tabPersSuche.Selected += tabPersSuche_Selected;
        }


        /// <summary>
        /// Only the page's first child is checked; pages whose first child is not an
        /// IPersonFilterControl are ignored. LoadData runs on every selection of the tab, not only
        /// the first, so a filter control reloads each time the user returns to it.
        /// </summary>
        void tabPersSuche_Selected(object sender, TabControlEventArgs e)
        {
            IPersonFilterControl c = e.TabPage.Controls[0] as IPersonFilterControl;
            if (c != null)
                c.LoadData();
        }

        void Grid_AfterFilter(object sender, EventArgs e)
        {
            SetCount();
        }

        #region Init Methods

        /// <summary>
        /// Clearing first means repeated calls replace the template list instead of appending
        /// duplicates.
        /// </summary>
        private void InitMenue()
        {
            toolStripComboBox1.Items.Clear();
            toolStripComboBox1.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataTemplate_C>(ts_BasicData.TemplateData)
                .ToArray());
        }

        private void InitKombinationssuche()
        {
            grid_KombiSuche.RowHeadersWidth = 100;
            grid_KombiSuche.AllowUserToAddRows = true;
            grid_KombiSuche.RowHeadersWidth = 25;

            // ValueMember ObjectRef makes the cell value the ts_DataVerteiler object itself, shown
            // by its Verteilername; the column fills the remaining width.
            grid_KombiSuche.Columns.Add(new DataGridViewComboBoxColumn
            {
                HeaderText = frmPersSuche_SR.Column_QueryName_Caption,
                ValueMember = "ObjectRef",
                ValueType = typeof (ts_DataVerteiler),
                DisplayMember = "Verteilername",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FlatStyle = FlatStyle.Flat
            }
                )
                ;
            // Passing null lets the own-queries checkbox decide which distribution lists the
            // column offers.
            initDataSourceDataGridViewComboBoxColumn(null);
            // Saving the current query is enabled only when the user holds Change rights on
            // distribution lists; View or lower leaves the button disabled.
            btn_aktAbfsp.Enabled = ts_DataVerteiler_C.GetPermission() == SQLRight.Change;
        }

        /// <summary>
        /// A non-null argument is used as given. With null, the list is reloaded from the live
        /// connection: if cb_spEigene is checked and the current user id is positive, only lists
        /// created by that user are offered, otherwise all lists. Example: checkbox checked but
        /// UserID 0 gives every list, because the user filter needs an id above zero.
        /// </summary>
        private void initDataSourceDataGridViewComboBoxColumn(object DataSource)
        {
            int userId = ts_evt.Security.User.UserID;
            DataGridViewComboBoxColumn dgCol = (DataGridViewComboBoxColumn) grid_KombiSuche.Columns[0];
            if (DataSource != null)
            {
                dgCol.DataSource = DataSource;
            }
            else
            {
                if (cb_spEigene.Checked && userId > 0)
                    dgCol.DataSource =
                        new ts_DataVerteiler_C(ts_evt.aktConnection).Where(v => v.UserIDCreate == userId).ToArray();
                else
                    dgCol.DataSource = new ts_DataVerteiler_C(ts_evt.aktConnection);
            }
        }

        /// <summary>
        /// Builds four columns in fixed order: additional-info type, negate flag, comparison
        /// operator, value. Code that reads cells by index depends on this order.
        /// AllowUserToAddRows keeps an empty row at the bottom so the user can add one condition
        /// per row.
        /// </summary>
        private void InitZusatzSuche()
        {
            grid_ZusatzinfoSuche.RowHeadersWidth = 100;
            grid_ZusatzinfoSuche.AllowUserToAddRows = true;

            // The cell value is the ts_DataPersZusatzTyp object itself through ObjectRef, drawn
            // from the basic cache of additional-info types.
            grid_ZusatzinfoSuche.Columns.Add(
                new DataGridViewComboBoxColumn
                {
                    HeaderText = frmPersSuche_SR.Column_AdditionalDataType_Caption,
                    ValueMember = "ObjectRef",
                    ValueType = typeof (ts_DataPersZusatzTyp),
                    DisplayMember = "Name",
                    DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersZusatzTyp_C>(ts_BasicData.PersonalAdditionalType),
                    Width = 150,
                    FlatStyle = FlatStyle.Flat
                }
                );


            grid_ZusatzinfoSuche.Columns.Add(
                new DataGridViewCheckBoxColumn
                {
                    HeaderText = Resources.frmPersSuche_AdditionalDataNegateCondition_Caption,
                    Width = 120
                }
                );

            DataGridViewComboBoxColumn compOper = new DataGridViewComboBoxColumn
            {
                HeaderText = frmPersSuche_SR.Column_AdditionalDataComparisionOperator_Caption,
                AutoComplete = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                Width = 100,
                FlatStyle = FlatStyle.Flat
            };

            // The six operators offered; DisplayStyle Nothing hides the drop-down button until the
            // cell is edited, and AutoComplete lets typing pick a matching entry.
            compOper.Items.AddRange("AUTO", "=", ">", "<", "LIKE", "EXISTS");

            grid_ZusatzinfoSuche.Columns.Add(compOper);

            grid_ZusatzinfoSuche.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    HeaderText = frmPersSuche_SR.Column_AdditionalDataValue_Caption
                }
                );

            grid_ZusatzinfoSuche.RowHeadersWidth = 25;
        }

        /// <summary>
        /// Countries come from the basic cache, ordered by name, and are projected to code/name
        /// pairs before binding.
        /// </summary>
        private void InitCboLand()
        {
            IEnumerable<cn<string, string>> code =
                from c in ts_evt.BasicCache.GetData_C<ts_DataLand_C>(ts_BasicData.land) orderby c.Name
                    select new cn<string, string>(c.Code, c.Name);
            m_countries = code.ToList();
            cbo_Land.Properties.DataSource = m_countries;
            cbo_Land.Properties.ValueMember = @"ShortName";
            // Clearing EditValue leaves no country preselected, so the country criterion starts
            // empty.
            cbo_Land.EditValue = null;
            cbo_Land.TextChanged += Standard_TextChange;
        }

        private void InitCboNotiztyp()
        {
            // Note types come from the basic cache; the value is NotizTypID and the name is
            // displayed.
            cbo_Notiztyp.DataSource = ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.personalNotizTyp);
            cbo_Notiztyp.ValueMember = "NotizTypID";
            cbo_Notiztyp.DisplayMember = "Name";
            // Setting -1 leaves the box without a selection unless some note type has NotizTypID
            // -1.
            cbo_Notiztyp.SelectedValue = -1;
            cbo_Notiztyp.TextChanged += Standard_TextChange;
        }

        /// <summary>
        /// Public and able to run again: the handler is removed before rebinding so the rebind does
        /// not trigger Standard_TextChange, and adding it back afterwards keeps exactly one
        /// subscription across repeated calls. The data source is cleared before DisplayMember and
        /// ValueMember are set, and a fresh collection is then loaded from the live connection.
        /// Without rights above View the box is only disabled and stays unbound.
        /// </summary>
        public void InitCboSerienbrief()
        {
            if (ts_DataSerienbrief_C.Permission > SQLRight.View)
            {
                cbo_Serienbriefe.TextChanged -= Standard_TextChange;
                cbo_Serienbriefe.DataSource = null;
                cbo_Serienbriefe.DisplayMember = "Betreff";
                cbo_Serienbriefe.ValueMember = "SBID";
                cbo_Serienbriefe.DataSource = new ts_DataSerienbrief_C(ts_evt.aktConnection);
                cbo_Serienbriefe.SelectedValue = -1;
                cbo_Serienbriefe.TextChanged += Standard_TextChange;
            }
            else
            {
                cbo_Serienbriefe.Enabled = false;
            }
        }

        /// <summary>
        /// Categories with ContactCategoryID zero or below are dropped, so only real categories can
        /// be chosen.
        /// </summary>
        private void InitCboPersKat()
        {
            cbo_PersKat.DataSource =
                ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.PersonalCategory)
                    .Where(n => n.ContactCategoryID > 0).ToList();
            cbo_PersKat.ValueMember = "ContactCategoryID";
            cbo_PersKat.DisplayMember = "ContactCategoryName";
            cbo_PersKat.SelectedValue = -1;
            cbo_PersKat.TextChanged += Standard_TextChange;
        }


        /// <summary>
        /// User groups come from the basic cache; SelectedIndex -1 starts the box with no group
        /// chosen.
        /// </summary>
        private void InitCboBGroup()
        {
            cbo_Benutzergruppe.DataSource = ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.GroupData);
            cbo_Benutzergruppe.ValueMember = "GruppeID";
            cbo_Benutzergruppe.DisplayMember = "GruppeBez";
            cbo_Benutzergruppe.SelectedIndex = -1;
            cbo_Benutzergruppe.TextChanged += Standard_TextChange;
        }

        #endregion

        /// <summary>
        /// Matching is on the exact runtime type name, so subclasses and other controls such as
        /// labels, link labels and data grids are left as they are. Container types (tab control,
        /// tab page, group box, panel, table layout panel) recurse into their children, so one call
        /// on the form's Controls reaches nested criteria at any depth.
        /// </summary>
        private void initTextfelder(Control.ControlCollection col)
        {
            foreach (Control item in col)
            {
                switch (item.GetType().Name)
                {
                    case "TextBox":
                        {
                            item.Text = string.Empty;
                            break;
                        }
                    case "ComboBox":
                        {
                            // On a bound box the first -1 moves its list's position to the first
                            // item, which the box then selects; the second -1 sticks.
                            ((ComboBox) item).SelectedIndex = -1;
                            ((ComboBox) item).SelectedIndex = -1;
                            break;
                        }
                    case "LookUpEdit":
                        {
                            ((LookUpEdit) item).EditValue = null;
                            break;
                        }
                    case "TabControl":
                        {
                            initTextfelder(item.Controls);
                            break;
                        }
                    case "TabPage":
                        {
                            initTextfelder(item.Controls);
                            break;
                        }
                    case "GroupBox":
                        {
                            initTextfelder(item.Controls);
                            break;
                        }
                    case "Panel":
                        {
                            initTextfelder(item.Controls);
                            break;
                        }
                    case "TableLayoutPanel":
                        {
                            initTextfelder(item.Controls);
                            break;
                        }
                    case "CheckBox":
                        {
                            ((CheckBox) item).Checked = false;
                            break;
                        }
                    case "DateTimePicker":
                        {
                            ((DateTimePicker) item).Checked = false;
                            break;
                        }
                }
                ;
            }
        }
    }
}
