/*
 * Builds the contract search view. A module selector picks one entry from a fixed list of areas,
 * and each entry carries its own search, data-loading and show/hide actions. Picking an area hides
 * the previous area's filter group, reloads the shared person, contract-type and print-template
 * lists, then runs the new area's load and show actions. Each filter lookup copies its selection
 * into a field as it changes, and the search methods read those fields. Production lookups are
 * emptied whenever the date range changes and are refilled lazily when their dropdown opens. The
 * chosen area is stored as a user setting on close and restored on the next load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Logging;
using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Commands;
using Jalbeno.Kontakt.Contracts;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Jalbeno.Kontakt.Vertraege
{
    [ViewInfo(Name = "Verträge", Id = "Jalbeno.Kontakt.Vertraege.frmVertragsSuche", RequiredPermissions = "AbVertragRolle")]
    public partial class frmVertragsSuche : ViewBase, IConfigurable<IViewConfiguration>
    {
        #region Actions

        /// <summary>
        /// Keys into each area's Actions dictionary. InitializeSearchAreas registers delegates
        /// under these keys and every RunAction call looks them up, so a value only has to be
        /// unique among the four.
        /// </summary>
        private const string SearchAction = "Search";
        private const string LoadDataAction = "LoadMonthViewYear";
        private const string ShowControlsAction = "ShowControls";
        private const string HideControlsAction = "HideControls";
        #endregion

        #region Fields

        /// <summary>
        /// The area currently chosen in cboBereiche. It stays null until
        /// cboBereiche_EditValueChanged first runs, which happens during Load through
        /// SelectFirstItem, so handlers that call m_bereich.RunAction rely on Load having finished.
        /// </summary>
        private ExtendedObject<Jalbeno.DataClasses.ts_Module?> m_bereich;
        /// <summary>
        /// All selectable areas, built once by InitializeSearchAreas and bound as cboBereiche's
        /// data source. The first entry wraps null and stands for all modules.
        /// </summary>
        private ExtendedObject<Jalbeno.DataClasses.ts_Module?>[] m_bereiche;
        /// <summary>
        /// The fields from here to m_persoProduction hold the current filter selections. Each is
        /// written only by its lookup's change handler or cleared by the matching Load method, and
        /// the Search methods pass them unchanged to SearchContractsBL.
        /// </summary>
        private ts_DataPersonal m_person;
        private ts_DataPersContractStatus m_vertragsStatus;
        private DateTime? m_von;
        private DateTime? m_bis;
        private ts_DataDienstplanArten m_abteilung;
        private ts_DataArbeitsbereich m_arbeitsbereich;
        private ts_DataDienstplanArten m_chor;
        private ts_DataArbeitsbereich m_stimmgruppe;
        private ts_DataPersContractType m_vertragsArt;
        private ts_DataPersContractDateStatus m_cds;
        private ts_DataStueck m_werk;
        private ts_DataBesetzungStd m_rolle;
        private ts_DataDienstplanArten m_orchestra;
        private ts_DataDienstplanArten m_ballet;
        private ts_DataArbeitsbereich m_orchestraWorkArea;
        private ts_DataStueck m_persoProduction;
        /// <summary>
        /// Contract types mapped to the statuses the user may edit. It is filled only while
        /// chkContractsToEdit is checked and is null otherwise. The searches pass it on, except the
        /// dispo search, which does not take it.
        /// </summary>
        private Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> m_contractTypesAndStatusDict;
        private readonly IUserService m_userService;
        private readonly IContractService m_contractService;
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// Set by Configure so that Load starts a search right away. It only takes effect if
        /// Configure runs before the form's Load event.
        /// </summary>
        private bool m_startSearchOnOpen;

        #endregion
        /// <summary>
        /// Production filters for the choir and orchestra groups. They are set by their lookups and
        /// passed to GetPersoContracts as the production argument.
        /// </summary>
        private ts_DataStueck m_choirProduction;
        private ts_DataStueck m_orchestraProduction;

        /// <summary>
        /// The services are stored before InitializeComponent, and the rest of the constructor only
        /// configures controls that InitializeComponent has created. Every lookup gets its display
        /// columns and empty null text here, while data sources are bound later, in Load or when
        /// the area changes.
        /// </summary>
        public frmVertragsSuche(IUserService userService, IContractService contractService, ISettingsService settingsService)
        {
            m_userService = userService;
            m_contractService = contractService;
            m_settingsService = settingsService;
            InitializeComponent();

            // Hides the background, border and rounded edges of the contract action toolbar.
            tsContractActions.Renderer = new CustomizableToolStripRenderer { RoundedEdges = false, ShowBackground = false, ShowBorder = false };
            btnNewContract.Image = ImageResources.Add;
            btnDeleteContract.Image = ImageResources.GenericDelete;
            btnPrintContractlist.Image = ImageResources.GenericPrint;
            tsbtnPrintListOrDocuments.Image = ImageResources.GenericPrint;
            // The "contracts to edit" checkbox appears only when at least one contract validation
            // type exists in the basic cache.
            chkContractsToEdit.Visible = ts_evt.BasicCache.GetData_C<ts_DataPersContractValidationType_C>(ts_BasicData.PersContractValidationType).Any();

            // cboBereiche shows each area through its DisplayValue, which comes from the
            // ToStringDelegate set in InitializeSearchAreas.
            cboBereiche.LookUpEditControl.Properties.NullText = string.Empty;
            cboBereiche.LookUpEditControl.Properties.NullValuePrompt = string.Empty;
            cboBereiche.LookUpEditControl.Properties.ShowHeader = false;
            cboBereiche.LookUpEditControl.Properties.Columns.Add(new LookUpColumnInfo("DisplayValue"));
            cboBereiche.LookUpEditControl.Properties.DisplayMember = "DisplayValue";

            // Persons list by search name with first name as a second column. The other lookups
            // below follow the same pattern: visible columns, a display member, empty null text
            // and prompt, no header, and a nullable filter button.
            cboPersonen.Properties.Columns.Add(new LookUpColumnInfo("Suchname"));
            cboPersonen.Properties.Columns.Add(new LookUpColumnInfo("Vorname"));
            cboPersonen.Properties.DisplayMember = "Suchname";
            cboPersonen.Properties.NullText = string.Empty;
            cboPersonen.Properties.NullValuePrompt = string.Empty;
            cboPersonen.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboPersonen);

            cboVertragsarten.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboVertragsarten.Properties.DisplayMember = "Name";
            cboVertragsarten.Properties.NullText = string.Empty;
            cboVertragsarten.Properties.NullValuePrompt = string.Empty;
            cboVertragsarten.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboVertragsarten);

            cboVertragsstatus.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboVertragsstatus.Properties.DisplayMember = "Name";
            cboVertragsstatus.Properties.NullText = string.Empty;
            cboVertragsstatus.Properties.NullValuePrompt = string.Empty;
            cboVertragsstatus.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboVertragsstatus);

            cboWerke.Properties.Columns.Add(new LookUpColumnInfo("Title"));
            cboWerke.Properties.Columns.Add(new LookUpColumnInfo("Identifier"));
            cboWerke.Properties.DisplayMember = "Title";
            cboWerke.Properties.NullText = string.Empty;
            cboWerke.Properties.NullValuePrompt = string.Empty;
            cboWerke.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboWerke);

            cboRollen.Properties.Columns.Add(new LookUpColumnInfo("RolleKurz"));
            cboRollen.Properties.Columns.Add(new LookUpColumnInfo("Rolle"));
            cboRollen.Properties.DisplayMember = "RolleKurz";
            cboRollen.Properties.NullText = string.Empty;
            cboRollen.Properties.NullValuePrompt = string.Empty;
            cboRollen.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboRollen);

            cboContractDateState.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboContractDateState.Properties.DisplayMember = "Name";
            cboContractDateState.Properties.NullText = string.Empty;
            cboContractDateState.Properties.NullValuePrompt = string.Empty;
            cboContractDateState.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboContractDateState);

            cboPersoProductionfilter.Properties.Columns.Add(new LookUpColumnInfo("Title"));
            cboPersoProductionfilter.Properties.Columns.Add(new LookUpColumnInfo("Identifier"));
            cboPersoProductionfilter.Properties.DisplayMember = "Title";
            cboPersoProductionfilter.Properties.NullText = string.Empty;
            cboPersoProductionfilter.Properties.NullValuePrompt = string.Empty;
            cboPersoProductionfilter.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboPersoProductionfilter);

            cboArbeitsbereiche.Properties.Columns.Add(new LookUpColumnInfo("Bezeichnung"));
            cboArbeitsbereiche.Properties.DisplayMember = "Bezeichnung";
            cboArbeitsbereiche.Properties.NullText = string.Empty;
            cboArbeitsbereiche.Properties.NullValuePrompt = string.Empty;
            cboArbeitsbereiche.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboArbeitsbereiche);

            cboAbteilungen.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBez"));
            cboAbteilungen.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBezLang"));
            cboAbteilungen.Properties.DisplayMember = "DienstplanBez";
            cboAbteilungen.Properties.NullText = string.Empty;
            cboAbteilungen.Properties.NullValuePrompt = string.Empty;
            cboAbteilungen.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboAbteilungen);

            cboChoirProduction.Properties.Columns.Add(new LookUpColumnInfo("Title"));
            cboChoirProduction.Properties.Columns.Add(new LookUpColumnInfo("Identifier"));
            cboChoirProduction.Properties.DisplayMember = "Title";
            cboChoirProduction.Properties.NullText = string.Empty;
            cboChoirProduction.Properties.NullValuePrompt = string.Empty;
            cboChoirProduction.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboChoirProduction);

            cboStimmgruppen.Properties.Columns.Add(new LookUpColumnInfo("Bezeichnung"));
            cboStimmgruppen.Properties.DisplayMember = "Bezeichnung";
            cboStimmgruppen.Properties.NullText = string.Empty;
            cboStimmgruppen.Properties.NullValuePrompt = string.Empty;
            cboStimmgruppen.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboStimmgruppen);

            cboChor.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBez"));
            cboChor.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBezLang"));
            cboChor.Properties.DisplayMember = "DienstplanBez";
            cboChor.Properties.NullText = string.Empty;
            cboChor.Properties.NullValuePrompt = string.Empty;
            cboChor.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboChor);

            cboOrchestraProduction.Properties.Columns.Add(new LookUpColumnInfo("Title"));
            cboOrchestraProduction.Properties.Columns.Add(new LookUpColumnInfo("Identifier"));
            cboOrchestraProduction.Properties.DisplayMember = "Title";
            cboOrchestraProduction.Properties.NullText = string.Empty;
            cboOrchestraProduction.Properties.NullValuePrompt = string.Empty;
            cboOrchestraProduction.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboOrchestraProduction);

            cboWorkarea.Properties.Columns.Add(new LookUpColumnInfo("Bezeichnung"));
            cboWorkarea.Properties.DisplayMember = "Bezeichnung";
            cboWorkarea.Properties.NullText = string.Empty;
            cboWorkarea.Properties.NullValuePrompt = string.Empty;
            cboWorkarea.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboWorkarea);

            cboOrchestraDepartment.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBez"));
            cboOrchestraDepartment.Properties.Columns.Add(new LookUpColumnInfo("DienstplanBezLang"));
            cboOrchestraDepartment.Properties.DisplayMember = "DienstplanBez";
            cboOrchestraDepartment.Properties.NullText = string.Empty;
            cboOrchestraDepartment.Properties.NullValuePrompt = string.Empty;
            cboOrchestraDepartment.Properties.ShowHeader = false;
            EditorButtonTools.MakeNullableFilter(cboOrchestraDepartment);
        }

        /// <summary>
        /// Gets the icon image, which will be shown with the view.
        /// </summary>
        public override Image IconImage
        {
            // Shown next to the view's title.
            get { return ImageResources.Contract; }
        }

        #region EventHandlers

        /// <summary>
        /// Runs the current area's search. The "all" entry searches through SearchContracts, and
        /// each module entry uses its own search method with its extra filters.
        /// </summary>
        private void btnSuchen_Click(object sender, EventArgs e)
        {
            m_bereich.RunAction(SearchAction);
        }


        /// <summary>
        /// Sets the default range to start today with no end.
        /// </summary>
        private void frmVertragsSuche_Load(object sender, EventArgs e)
        {
            dtpVon.Value = DateTime.Today;
            dtpBis.Value = null;

            // The order matters here. The areas must exist before they are bound, and the change
            // handler is attached before SelectFirstItem so that selecting the first entry runs
            // cboBereiche_EditValueChanged and sets m_bereich. LoadSettings may then switch to the
            // saved area, which runs the handler again.
            InitializeSearchAreas();
            cboBereiche.LookUpEditControl.EditValueChanged += cboBereiche_EditValueChanged;
            cboBereiche.LookUpEditControl.Properties.DataSource = m_bereiche;
            cboBereiche.LookUpEditControl.SelectFirstItem();

            // Status number 0 is left out of the status filter list.
            cboVertragsstatus.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.PersContractStatus).Where(s => s.VertragsStatusNr != 0).ToList();
            cboVertragsstatus.EditValue = null;
            LoadSettings();
            InitializeSpielzeitMenu();

            // Configure requested an immediate search, so the search runs once the filters and the
            // restored area are in place.
            if (m_startSearchOnOpen)
            {
                m_bereich.RunAction(SearchAction);
            }
        }

        /// <summary>
        /// Builds the area list in a fixed order, with "all" first, so SelectFirstItem selects it.
        /// Each module entry maps the action keys to its search method, its lookup loader and the
        /// visibility of its filter group. The "all" entry has only a search action. The ballet
        /// entry has no show or hide action, so choosing it shows no extra group.
        /// </summary>
        private void InitializeSearchAreas()
        {
            // Alle bereiche müssen geladen werden, auch wenn sie nicht vorhanden sind, weil die anderen Daten über eine 
            // CArg-Suche gesucht werden.
            m_bereiche = new[]
            {
                new ExtendedObject<Jalbeno.DataClasses.ts_Module?>(null)
                {
                    // The dictionary's constructor argument is only an initial capacity. The
                    // number of entries is set by the initializer that follows.
                    Actions = new Dictionary<string, Action>(1)
                    {
                        {SearchAction, SearchContracts},
                     
                    },
                    ToStringDelegate = arg => frmVertragsSuche_SR.All
                },
                new ExtendedObject<Jalbeno.DataClasses.ts_Module?>(ts_Module.TS_DSPL)
                {
                    Actions = new Dictionary<string, Action>(4)
                    {
                        {SearchAction, SearchDispoContracts},
                        {LoadDataAction, LoadDispoCbo},
                        {ShowControlsAction, () => grpDispo.Visible = true},
                        {HideControlsAction, () => grpDispo.Visible = false},
                    },
                    ToStringDelegate = (m) => m.ConvertToString()
                },
                new ExtendedObject<Jalbeno.DataClasses.ts_Module?>(ts_Module.TS_PERSO)
                {
                    Actions = new Dictionary<string, Action>(4)
                    {
                        {SearchAction, SearchPersoContracts},
                        {LoadDataAction, LoadAbteilungen},
                        {ShowControlsAction, () => grpPerso.Visible = true},
                        {HideControlsAction, () => grpPerso.Visible = false},
                    },
                    ToStringDelegate = (m) => m.ConvertToString()
                },
                new ExtendedObject<Jalbeno.DataClasses.ts_Module?>(ts_Module.TS_CHORMGMT)
                {
                    Actions = new Dictionary<string, Action>(4)
                    {
                        {SearchAction, SearchChorContracts},
                        {LoadDataAction, LoadChoere},
                        {ShowControlsAction, () => grpChor.Visible = true},
                        {HideControlsAction, () => grpChor.Visible = false},
                    },
                    ToStringDelegate = (m) => m.ConvertToString()
                },
                new ExtendedObject<Jalbeno.DataClasses.ts_Module?>(ts_Module.TS_ORCHMGMT)
                {
                    Actions = new Dictionary<string, Action>(1)
                    {
                        {SearchAction, SearchOrchestraContracts},
                        {LoadDataAction, LoadOrchestras},
                        {ShowControlsAction, () => grpOrchestra.Visible = true},
                        {HideControlsAction, () => grpOrchestra.Visible = false},
                    },
                    ToStringDelegate = (m) => m.ConvertToString()
                },
                
                new ExtendedObject<Jalbeno.DataClasses.ts_Module?>(ts_Module.TS_BALLET)
                {
                    Actions = new Dictionary<string, Action>(1)
                    {
                        {SearchAction, SearchBalletContracts},
                        {LoadDataAction, LoadBallet}
                    },
                    ToStringDelegate = (m) => m.ConvertToString()
                },
            };
        }

        /// <summary>
        /// Reads the stored area for the "SearchContracts" key. The area list is matched with
        /// Equals, and a null Nullable compares equal to a stored null, so a saved "all" selects
        /// the first entry. If the stored value matches no entry, the current selection stays.
        /// </summary>
        [Localizable(false)]
        private void LoadSettings()
        {
            Jalbeno.DataClasses.ts_Module? area = ts_DataSetting_C.GetUserSetting<ts_Module?>("SearchContracts", "Area");

            var bereich = m_bereiche.FirstOrDefault(a => a.WrappedObject.Equals(area));
            if (bereich != null)
                cboBereiche.LookUpEditControl.EditValue = bereich;
        }

        /// <summary>
        /// Writes the module wrapped by the selected area back under the key that LoadSettings
        /// reads. The "all" entry is stored as null.
        /// </summary>
        [Localizable(false)]
        private void SaveSettings()
        {
            ts_DataSetting_C.SetUserSetting<ts_Module?>("SearchContracts", "Area", ((ExtendedObject<Jalbeno.DataClasses.ts_Module?>)cboBereiche.LookUpEditControl.EditValue).WrappedObject);
        }

        /// <summary>
        /// Hides the old area's group before m_bereich changes, because the hide action belongs to
        /// the old entry. m_bereich must be set before the three shared loads, since they filter by
        /// its module. Then the new area loads its lookups and shows its group. Each of these steps
        /// resets the matching filter fields to null.
        /// </summary>
        private void cboBereiche_EditValueChanged(object sender, EventArgs e)
        {
            if (m_bereich != null)
                m_bereich.RunAction(HideControlsAction);

            m_bereich = (ExtendedObject<Jalbeno.DataClasses.ts_Module?>)cboBereiche.LookUpEditControl.EditValue;
            LoadPersonen();
            LoadVertragstypen();
            LoadPrintableTemplates();

            m_bereich.RunAction(LoadDataAction);
            m_bereich.RunAction(ShowControlsAction);
        }

        /// <summary>
        /// Offers KONTRAKT report templates that match the current area. With none, only the plain
        /// print button is shown. Otherwise the split button replaces it, with one dropdown item
        /// per template, and its main click still prints the list. The dropdown is cleared first so
        /// switching areas does not pile up items.
        /// </summary>
        private void LoadPrintableTemplates()
        {
            List<ts_DataTemplate> templates = ts_evt.BasicCache.GetData_C<ts_DataTemplate_C>(ts_BasicData.Template).Where(TemplateIsValidForPrinting).ToList();
            if (templates.Count == 0)
            {
                btnPrintContractlist.Visible = true;
                tsbtnPrintListOrDocuments.Visible = false;
                return;
            }

            tsbtnPrintListOrDocuments.DropDownItems.Clear();
            foreach (ts_DataTemplate template in templates)
            {
                var menuItem = new ToolStripMenuItem(template.Name) { Tag = template };
                menuItem.Click += PrintTemplateMenuItemOnClick;
                tsbtnPrintListOrDocuments.DropDownItems.Add(menuItem);
            }
            btnPrintContractlist.Visible = false;
            tsbtnPrintListOrDocuments.Visible = true;
        }

        /// <summary>
        /// The template travels in the menu item's Tag. The command gets the contract data of the
        /// rows currently selected in the result list, and it runs only if CanExecute accepts that
        /// pair.
        /// </summary>
        private void PrintTemplateMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            PrintContractDataSheetCommand command = Dependency.Resolve<PrintContractDataSheetCommand>();
            var parameter = new PrintContractDataSheetCommandParameter
            {
                Template = (ts_DataTemplate)((ToolStripMenuItem)sender).Tag,
                Contracts = ctrlVertragsListe.SelectedContracts.Select(ci => ci.ContractData)
            };
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        /// <summary>
        /// Templates that are not KONTRAKT reports never qualify. Under "all", or when a template
        /// has no module, it qualifies. Otherwise the module flags must overlap. For example, area
        /// TS_PERSO and a template for TS_PERSO or TS_DSPL give a nonzero AND, so the template is
        /// offered.
        /// </summary>
        private bool TemplateIsValidForPrinting(ts_DataTemplate template)
        {
            if (template.ReportType != RptTyp.KONTRAKT)
            {
                return false;
            }

            if (m_bereich.WrappedObject == null || template.Module == ts_Module.None)
            {
                return true;
            }

            return (m_bereich.WrappedObject.Value & template.Module) != ts_Module.None;
        }

        /// <summary>
        /// Choosing a department reloads the work areas, which clears the work area selection.
        /// </summary>
        private void cboAbteilungen_EditValueChanged(object sender, EventArgs e)
        {
            m_abteilung = cboAbteilungen.EditValue as ts_DataDienstplanArten;
            LoadArbeitsbereiche();
        }

        private void cboPersonen_EditValueChanged(object sender, EventArgs e)
        {
            m_person = cboPersonen.EditValue as ts_DataPersonal;
        }

        private void cboVertragsarten_EditValueChanged(object sender, EventArgs e)
        {
            m_vertragsArt = cboVertragsarten.EditValue as ts_DataPersContractType;
        }

        private void cboVertragsstatus_EditValueChanged(object sender, EventArgs e)
        {
            m_vertragsStatus = cboVertragsstatus.EditValue as ts_DataPersContractStatus;
        }

        /// <summary>
        /// A new start date makes every loaded production list out of date. The four production
        /// lookups are emptied, both data source and value, so their QueryPopUp handlers fetch
        /// productions for the new range the next time they open. Clearing EditValue also runs
        /// their change handlers, which null the matching fields.
        /// </summary>
        private void dtpVon_ValueChanged(object sender, EventArgs e)
        {
            m_von = dtpVon.Value;
            cboWerke.Properties.DataSource = null;
            cboWerke.EditValue = null;
            cboPersoProductionfilter.Properties.DataSource = null;
            cboPersoProductionfilter.EditValue = null;
            cboOrchestraProduction.Properties.DataSource = null;
            cboOrchestraProduction.EditValue = null;
            cboChoirProduction.Properties.DataSource = null;
            cboChoirProduction.EditValue = null;
        }

        /// <summary>
        /// Same as for the start date, but for the end of the range.
        /// </summary>
        private void dtpBis_ValueChanged(object sender, EventArgs e)
        {
            m_bis = dtpBis.Value;
            cboWerke.Properties.DataSource = null;
            cboWerke.EditValue = null;
            cboPersoProductionfilter.Properties.DataSource = null;
            cboPersoProductionfilter.EditValue = null;
            cboOrchestraProduction.Properties.DataSource = null;
            cboOrchestraProduction.EditValue = null;
            cboChoirProduction.Properties.DataSource = null;
            cboChoirProduction.EditValue = null;
        }

        /// <summary>
        /// Roles depend on the production, so choosing a production reloads the roles and clears
        /// the chosen role.
        /// </summary>
        private void cboWerke_EditValueChanged(object sender, EventArgs e)
        {
            m_werk = cboWerke.EditValue as ts_DataStueck;
            LoadRollen();
        }

        private void cboRollen_EditValueChanged(object sender, EventArgs e)
        {
            m_rolle = cboRollen.EditValue as ts_DataBesetzungStd;
        }

        private void cboArbeitsbereiche_EditValueChanged(object sender, EventArgs e)
        {
            m_arbeitsbereich = cboArbeitsbereiche.EditValue as ts_DataArbeitsbereich;
        }

        /// <summary>
        /// Choosing a choir reloads its voice groups and clears the chosen group.
        /// </summary>
        private void cboChor_EditValueChanged(object sender, EventArgs e)
        {
            m_chor = cboChor.EditValue as ts_DataDienstplanArten;
            LoadStimmgruppen();
        }

        private void cboStimmgruppe_EditValueChanged(object sender, EventArgs e)
        {
            m_stimmgruppe = cboStimmgruppen.EditValue as ts_DataArbeitsbereich;
        }


        #endregion

        #region comboboxes FillMethods

        /// <summary>
        /// With a specific area, only contract types of that module are listed. Under "all", every
        /// type from the cache is listed. The selection is cleared in both cases.
        /// </summary>
        private void LoadVertragstypen()
        {
            m_vertragsArt = null;
            if(m_bereich.WrappedObject.HasValue)
                cboVertragsarten.Properties.DataSource =
                    ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.PersContractType)
                    .Where(n => n.Module == m_bereich.WrappedObject.Value)
                    .ToList();
            else cboVertragsarten.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.PersContractType);
            cboVertragsarten.EditValue = null;

        }

        /// <summary>
        /// With a module, lists that module's departments. For a null area it falls back to the
        /// current user's departments.
        /// </summary>
        private void LoadAbteilungen()
        {
            m_abteilung = null;
            Jalbeno.DataClasses.ts_Module? bereich = m_bereich.WrappedObject;
            cboAbteilungen.Properties.DataSource = bereich != null ? new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject.Value) : ts_evt.BasicCache.DepartmentOfCurrentUser;
            cboAbteilungen.EditValue = null;
        }

        /// <summary>
        /// Called only through the choir entry's load action, where the wrapped module is set, so
        /// reading Value is valid here.
        /// </summary>
        private void LoadChoere()
        {
            m_chor = null;
            cboChor.Properties.DataSource = new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject.Value);
            cboChor.EditValue = null;
        }

        /// <summary>
        /// Fills the orchestra department lookup for the orchestra module, and only through that
        /// entry's load action.
        /// </summary>
        private void LoadOrchestras()
        {
            m_orchestra = null;
            cboOrchestraDepartment.Properties.DataSource = new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject.Value);
            cboOrchestraDepartment.EditValue = null;
        }

        /// <summary>
        /// Fills the same department lookup as the orchestra entry and resets m_ballet, which
        /// SearchBalletContracts passes as its department filter.
        /// </summary>
        private void LoadBallet()
        {
            m_ballet = null;
            cboOrchestraDepartment.Properties.DataSource = new ts_DataDienstplanArten_C(ts_evt.aktConnection, false, m_bereich.WrappedObject.Value);
            cboOrchestraDepartment.EditValue = null;
        }

        /// <summary>
        /// Without a chosen orchestra, lists all work areas of the module. Otherwise it lists that
        /// orchestra's work areas. The lookup is disabled when the list is empty.
        /// </summary>
        private void LoadOrchestraWorkAreas()
        {
            m_orchestraWorkArea = null;
            IList<ts_DataArbeitsbereich> workareas = m_orchestra == null
                                                         ? new ts_DataArbeitsbereich_C(ts_evt.aktConnection, false,
                                                                                       m_bereich.WrappedObject.Value)
                                                         : m_orchestra.Arbeitsbereiche;
            cboWorkarea.Properties.DataSource = workareas;
            cboWorkarea.EditValue = null;
            cboWorkarea.Enabled = workareas.Count > 0;
        }

        /// <summary>
        /// Productions come from ContractHelper for the current date range, so they need m_von and
        /// m_bis as the date handlers set them. The contract date states are refilled at the same
        /// time, so a reload from cboWerke_QueryPopUp also clears that selection.
        /// </summary>
        private void LoadDispoCbo()
        {
            m_werk = null;
            IList<ts_DataStueck> productions = ContractHelper.GetProductionsForLookupFilter(new Zeitraum(m_von, m_bis));
            cboWerke.Properties.DataSource = productions.ToList();
            cboWerke.EditValue = null;
            
            cboContractDateState.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.PersContractDateStatus);
            cboContractDateState.EditValue = null;
        }



        /// <summary>
        /// Lists only persons, not companies, limited to the area's module when one is chosen. The
        /// lookup is disabled when no person matches.
        /// </summary>
        private void LoadPersonen()
        {
            m_person = null;

            var filter = new PersonFilter
            {
                CompanyOrPerson = PersonFilter.CompanyPerson.Person,
            };
            if (m_bereich.WrappedObject != null)
                filter.Modul = m_bereich.WrappedObject.Value;
            ts_DataPersonal_C persons = new ts_DataPersonal_C(ts_evt.aktConnection, filter);
            cboPersonen.Properties.DataSource = persons;
            cboPersonen.EditValue = null;
            cboPersonen.Enabled = persons.Count > 0;
        }

        /// <summary>
        /// The three production loaders below each fetch productions for the current date range and
        /// clear their lookup's selection. Their QueryPopUp handlers call them.
        /// </summary>
        private void LoadPersoProductionBox()
        {
            var productions = ContractHelper.GetProductionsForLookupFilter(new Zeitraum(m_von, m_bis));
            cboPersoProductionfilter.Properties.DataSource = productions.ToList();
            cboPersoProductionfilter.EditValue = null;
        }

        private void LoadChoirProductionBox()
        {
            var productions = ContractHelper.GetProductionsForLookupFilter(new Zeitraum(m_von, m_bis));
            cboChoirProduction.Properties.DataSource = productions.ToList();
            cboChoirProduction.EditValue = null;
        }

        private void LoadOrchestraProductionBox()
        {
            var productions = ContractHelper.GetProductionsForLookupFilter(new Zeitraum(m_von, m_bis));
            cboOrchestraProduction.Properties.DataSource = productions.ToList();
            cboOrchestraProduction.EditValue = null;
        }

        /// <summary>
        /// Builds the season dropdown once per Load, skipping season number 0. The click handler
        /// reads the season from the clicked item's Tag and not from the loop variable.
        /// </summary>
        private void InitializeSpielzeitMenu()
        {
            IEnumerable<ts_DataSpielzeit> spielzeiten;

            spielzeiten = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(
                ts_BasicData.Spielzeit).Where(a => a.SpzNr != 0);

            mnuInsertSpielzeit.DropDownItems.Clear();

            foreach (var spielzeit in spielzeiten)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(spielzeit.Name);
                menuItem.Tag = spielzeit;
                menuItem.Click += (sender, args) =>
                {
                    var spielzeititem = (ToolStripMenuItem) sender;
                    var spielzeit2 = (ts_DataSpielzeit) spielzeititem.Tag;

                    // mnuSpielzeiten.Tag holds the picker the menu was opened for, which the
                    // Opening handler sets. From the start picker a season fills both dates. From
                    // the end picker it sets only the end date.
                    if (mnuSpielzeiten.Tag == dtpVon)
                    {
                        dtpVon.Value = spielzeit2.Start;
                        dtpBis.Value = spielzeit2.Ende;
                    }
                    else if (mnuSpielzeiten.Tag == dtpBis)
                    {
                        dtpBis.Value = spielzeit2.Ende;
                    }
                };
                mnuInsertSpielzeit.DropDownItems.Add(menuItem);
            }
        }


        /// <summary>
        /// Läd bzw. aktuallisiert die Arbeitsbereiche in Abhängigkeit des Arbeitsbereichs.
        /// </summary>
        private void LoadArbeitsbereiche()
        {
            m_arbeitsbereich = null;
            IList<ts_DataArbeitsbereich> arbeitsbereiche = m_abteilung == null
                                                               ? new ts_DataArbeitsbereich_C(ts_evt.aktConnection,
                                                                                             false,
                                                                                             m_bereich.WrappedObject.
                                                                                                 Value)
                                                               : m_abteilung.Arbeitsbereiche;
            cboArbeitsbereiche.Properties.DataSource = arbeitsbereiche;
            cboArbeitsbereiche.EditValue = null;
            cboArbeitsbereiche.Enabled = arbeitsbereiche.Count > 0;
        }


        /// <summary>
        /// Läd bzw. aktuallisiert die Stimmgruppen in Abhängigkeit des Chors.
        /// </summary>
        private void LoadStimmgruppen()
        {
            m_stimmgruppe = null;
            IList<ts_DataArbeitsbereich> stimmgruppen = m_chor == null
                                                            ? new ts_DataArbeitsbereich_C(ts_evt.aktConnection, false,
                                                                                          m_bereich.WrappedObject.Value)
                                                            : m_chor.Arbeitsbereiche;
            cboStimmgruppen.Properties.DataSource = stimmgruppen;
            cboStimmgruppen.EditValue = null;
            cboStimmgruppen.Enabled = stimmgruppen.Count > 0;
        }

        /// <summary>
        /// Läd bzw. aktuallisiert die Rollen in Abhängigkeit des Dispobereichs.
        /// </summary>
        private void LoadRollen()
        {
            m_rolle = null;
            List<ts_DataBesetzungStd> rollen = m_werk == null
                                                   ? null
                                                   : new ts_DataBesetzungStd_C(ts_evt.aktConnection, m_werk,
                                                                               m_bereich.WrappedObject.Value, false).
                                                         Where(ro => ro.Rolle != string.Empty).ToList();
            cboRollen.Properties.DataSource = rollen;
            cboRollen.EditValue = null;
            cboRollen.Enabled = rollen != null && rollen.Count > 0;
        }

        #endregion
        /// <summary>
        /// Lädt die Spielzeiten.
        /// </summary>
        private void mnuSpielzeiten_Opening(object sender, CancelEventArgs e)
        {
            // Remembers which picker opened the menu. The link handlers show it with the picker as
            // source control, so SourceControl is that picker.
            mnuSpielzeiten.Tag = ((ContextMenuStrip) sender).SourceControl;
        }

        /// <summary>
        /// Zeigt das Kontextmenu mit Spielzeiten als Vorschlage an.
        /// </summary>
        private void lblDatumVon_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Places the menu just below the picker and shifts it left or right to line up with
            // the link label. For example, with label Left 10 and picker Left 90, the menu opens
            // 80 pixels left of the picker and one picker height down.
            mnuSpielzeiten.Show(dtpVon,
                                lblDatumVon.Left - dtpVon.Left,
                                dtpVon.Height);
        }

        /// <summary>
        /// Zeigt das Kontextmenu mit Spielzeiten als Vorschlage an.
        /// </summary>
        private void lblDatumBis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuSpielzeiten.Show(dtpBis,
                                lblDatumBis.Left - dtpBis.Left,
                                dtpBis.Height);
        }

        /// <summary>
        /// Search for the "all" entry. It passes the shared filters, including the module, which
        /// may be null, plus the raw contract-number text and whether the attachment service is
        /// available. The result then replaces the list's contracts and reloads it.
        /// </summary>
        private void SearchContracts()
        {
            IList<IContractInformation> vertraege = SearchContractsBL.GetContracts(m_bereich.WrappedObject, m_person,
                                                                                   m_vertragsArt, m_vertragsStatus,
                                                                                   m_von, m_bis, txtContractNumber.Text,
                                                                                   m_contractTypesAndStatusDict, m_contractService.IsAttachmentServiceAvailable());
            ctrlVertragsListe.Vertraege = vertraege;
            ctrlVertragsListe.LoadData();
        }

        /// <summary>
        /// The dispo search adds production, role and contract date state to the shared filters. It
        /// does not pass the editable types dictionary.
        /// </summary>
        private void SearchDispoContracts()
        {
            IList<IContractInformation> vertraege = SearchContractsBL.GetDispoContracts(m_bereich.WrappedObject,
                                                                                        m_person, m_vertragsArt,
                                                                                        m_vertragsStatus, m_von, m_bis,
                                                                                        txtContractNumber.Text,
                                                                                        m_werk, m_rolle, m_cds, m_contractService.IsAttachmentServiceAvailable());
            ctrlVertragsListe.Vertraege = vertraege;
            ctrlVertragsListe.LoadData();
        }

        private void SearchPersoContracts()
        {
            IList<IContractInformation> vertraege = SearchContractsBL.GetPersoContracts(m_bereich.WrappedObject, m_person, m_vertragsArt,
                                                                                      m_vertragsStatus, m_von, m_bis, txtContractNumber.Text,
                                                                                      m_abteilung, m_arbeitsbereich, m_persoProduction, m_contractTypesAndStatusDict, m_contractService.IsAttachmentServiceAvailable());
            ctrlVertragsListe.Vertraege = vertraege;
            ctrlVertragsListe.LoadData();
        }

        /// <summary>
        /// The choir, orchestra and ballet searches all go through GetPersoContracts. They differ
        /// only in which department, work area and production fields fill its group-specific slots.
        /// The ballet search passes null for work area and production.
        /// </summary>
        private void SearchChorContracts()
        {
            IList<IContractInformation> vertraege = SearchContractsBL.GetPersoContracts(m_bereich.WrappedObject, m_person,
                                                                                       m_vertragsArt,
                                                                                       m_vertragsStatus, m_von, m_bis,
                                                                                       txtContractNumber.Text,
                                                                                       m_chor, m_stimmgruppe, m_choirProduction, m_contractTypesAndStatusDict, m_contractService.IsAttachmentServiceAvailable());
            ctrlVertragsListe.Vertraege = vertraege;
            ctrlVertragsListe.LoadData();
        }

        private void SearchOrchestraContracts()
        {
            IList<IContractInformation> vertraege = SearchContractsBL.GetPersoContracts(m_bereich.WrappedObject, m_person,
                                                                                       m_vertragsArt,
                                                                                       m_vertragsStatus, m_von, m_bis,
                                                                                       txtContractNumber.Text,
                                                                                       m_orchestra,
                                                                                       m_orchestraWorkArea, m_orchestraProduction, m_contractTypesAndStatusDict, m_contractService.IsAttachmentServiceAvailable());
            ctrlVertragsListe.Vertraege = vertraege;
            ctrlVertragsListe.LoadData();
        }

        private void SearchBalletContracts()
        {
            IList<IContractInformation> vertraege = SearchContractsBL.GetPersoContracts(m_bereich.WrappedObject, m_person,
                                                                                       m_vertragsArt,
                                                                                       m_vertragsStatus, m_von, m_bis,
                                                                                       txtContractNumber.Text,
                                                                                       m_ballet, null, null, m_contractTypesAndStatusDict, m_contractService.IsAttachmentServiceAvailable());
            ctrlVertragsListe.Vertraege = vertraege;
            ctrlVertragsListe.LoadData();
        }
     
        /// <summary>
        /// Saves the chosen area before the view closes.
        /// </summary>
        public override bool CloseView(bool force)
        {
            SaveSettings();
            return base.CloseView(force);
        }

        /// <summary>
        /// The dialog gets the area and current person only when a specific module is chosen. If
        /// the dialog returns OK, the new contract opens in the contract view.
        /// </summary>
        private void btnNewContract_Click(object sender, EventArgs e)
        {
            var addContractDlg = new frmAddContract();
            if (m_bereich.WrappedObject != null)
            {
                addContractDlg.PreSelectedBereich = m_bereich.WrappedObject.Value;
                addContractDlg.PreSelectedPerson = m_person;
            }
            if (DialogResult.OK == addContractDlg.ShowDialog())
            {
                IContractViewService viewService = Dependency.Resolve<IContractViewService>();
                viewService.ShowContract(addContractDlg.Vertrag);
            }
        }
        
        /// <summary>
        /// The list control itself is the command parameter. Both the plain button and the split
        /// button's main click end here.
        /// </summary>
        private void btnPrintContractlist_Click(object sender, EventArgs e)
        {
            PrintContractListCommand command = Dependency.Resolve<PrintContractListCommand>();
            if (command.CanExecute(this.ctrlVertragsListe))
            {
                command.Execute(this.ctrlVertragsListe);
            }
        }

        /// <summary>
        /// Deletion is left to the list control and acts on its current row.
        /// </summary>
        private void btnDeleteContract_Click(object sender, EventArgs e)
        {
            this.ctrlVertragsListe.DeleteCurrent();
        }

        private void cboContractDateState_EditValueChanged(object sender, EventArgs e)
        {
            m_cds = cboContractDateState.EditValue as ts_DataPersContractDateStatus;
        }

        /// <summary>
        /// Opens the help file at the page named after the form's Name, "frmVertragsSuche.htm".
        /// </summary>
        private void frmVertragsSuche_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }

        /// <summary>
        /// Choosing an orchestra department reloads its work areas and clears the chosen work area.
        /// </summary>
        private void cboOrchestraDepartment_EditValueChanged(object sender, EventArgs e)
        {
            m_orchestra = cboOrchestraDepartment.EditValue as ts_DataDienstplanArten;
            LoadOrchestraWorkAreas();
        }

        private void cboWorkarea_EditValueChanged(object sender, EventArgs e)
        {
            m_orchestraWorkArea = cboWorkarea.EditValue as ts_DataArbeitsbereich;
        }

        private void cboPersoProductionfilter_SelectedValueChanged(object sender, EventArgs e)
        {
            m_persoProduction = cboPersoProductionfilter.EditValue as ts_DataStueck;
        }

        /// <summary>
        /// Once the list control moves the selected contracts to their next status, the current
        /// search runs again so the list shows the new statuses.
        /// </summary>
        private void tsbtnSetNextContractStatus_Click(object sender, EventArgs e)
        {
            this.ctrlVertragsListe.SetSelectedToNextStatus();
            m_bereich.RunAction(SearchAction);
        }

        /// <summary>
        /// Loads the editable types and statuses from the user service each time the box is
        /// checked, and drops them when it is unchecked. The next search picks up the change.
        /// </summary>
        private void chkContractsToEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkContractsToEdit.Checked)
            {
                m_contractTypesAndStatusDict = m_userService.GetContractTypesAndStatusToEdit();
            }
            else
            {
                m_contractTypesAndStatusDict = null;
            }
        }

        #region Implementation of IConfigurable<IViewConfiguration>

        /// <summary>
        /// Only a property bag with an "information" entry changes anything. Setting the checkbox
        /// fires its CheckedChanged handler, which fills the editable types dictionary before the
        /// search that Load then starts.
        /// </summary>
        public void Configure(IViewConfiguration configuration)
        {
            object value;
            if (!configuration.PropertyBag.TryGetValue("information", out value))
            {
                return;
            }

            var information = (ContractSearchFilterInformation)value;
            chkContractsToEdit.Checked = information.ShowContractsToEdit;
            m_startSearchOnOpen = true;
        }

        #endregion

        private void cboChoirProduction_EditValueChanged(object sender, EventArgs e)
        {
            m_choirProduction = cboChoirProduction.EditValue as ts_DataStueck;
        }

        private void cboOrchestraProduction_EditValueChanged(object sender, EventArgs e)
        {
            m_orchestraProduction = cboOrchestraProduction.EditValue as ts_DataStueck;
        }

        /// <summary>
        /// The production list is fetched on first open and again after a date change empties it.
        /// </summary>
        private void cboOrchestraProduction_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (cboOrchestraProduction.Properties.DataSource == null)
            {
                LoadOrchestraProductionBox();
            }
        }

        private void cboChoirProduction_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (cboChoirProduction.Properties.DataSource == null)
            {
                LoadChoirProductionBox();
            }
        }

        /// <summary>
        /// This check looks at the selection, not the data source. The production list is refetched
        /// on every open while nothing is selected, and opening it clears the selection again.
        /// </summary>
        private void cboPersoProductionfilter_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (cboPersoProductionfilter.EditValue == null)
            {
                LoadPersoProductionBox();
            }
        }

        /// <summary>
        /// Reloads through LoadDispoCbo, which also refills the contract date states and clears the
        /// chosen production and date state.
        /// </summary>
        private void cboWerke_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (cboWerke.Properties.DataSource == null)
            {
                LoadDispoCbo();
            }
        }
    }
}
