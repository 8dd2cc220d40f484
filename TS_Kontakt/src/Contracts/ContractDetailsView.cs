/*
 * A WinForms view for editing one contract. Assigning Contract, directly or through Configure with
 * a "contract" property-bag entry, puts the contract into the single-item BindingSource bsVertrag.
 * The same assignment sets button and combo enablement from the user's group rights, rebuilds the
 * print-template menu and the status bar, and builds one tab per page chosen by the contract's
 * module and contract type. Pages receive the contract only when their tab is selected. Saving and
 * closing first commit pending binding edits and let every page write back through BeforeSaving.
 * Refresh reloads the contract and keeps the existing tabs instead of rebuilding them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.Contact.Forms;
using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.License;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Kontakt.Commands;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.Vertraege;
using Jalbeno.Kontakt.Vertraege.Pages;

using DevExpress.XtraEditors.Controls;

namespace Jalbeno.Kontakt.Contracts
{
    /// <summary>
    /// UI zur Verwaltung eines Vertrags
    /// </summary>
    public class ContractDetailsView : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Instantiiert einen Bearbeitungsdialog für einen Vertrag
        /// </summary>
        /// <param name="contractService">Service für die Verwaltung von Verträgen</param>
        /// <param name="messageService">Service für die Anzeige von Meldungen</param>
        /// <param name="contactViewService">View-Service für Kontakte</param>
        /// <param name="userService">Service für Benutzer</param>
        public ContractDetailsView(IContractService contractService, IMessageService messageService, IContactViewService contactViewService, IUserService userService)
        {
            // The four services are stored before InitializeComponent. The Contract setter uses
            // m_userService, closing and saving use m_messageService, deleting and budget printing
            // use m_contractService, and person selection uses m_contactViewService.
            m_contractService = contractService;
            m_messageService = messageService;
            m_contactViewService = contactViewService;
            m_userService = userService;

            InitializeComponent();

            // Setting the item type as DataSource gives bsVertrag its property list before any
            // contract exists, so the data bindings below can be created now; the Contract setter
            // later clears it and adds the actual contract as its only item.
            bsVertrag.DataSource = typeof(ts_DataPersContract);
            tsbtnPrintDataSheetDocuments.Image = ImageResources.GenericPrint;

            tsbtnCopy.Image = ImageResources.Copy;

            // The owner combo shows only the Name column and has no ValueMember, so its EditValue
            // is the whole group object, which matches the ModulGruppe binding added in the
            // Contract setter.
            cboOwner.LookUpEditControl.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboOwner.LookUpEditControl.Properties.DisplayMember = "Name";
            cboOwner.LookUpEditControl.Properties.ShowHeader = false;

            cboCanceled.LookUpEditControl.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboCanceled.LookUpEditControl.Properties.DisplayMember = "Value";
            cboCanceled.LookUpEditControl.Properties.ValueMember = "Key";
            cboCanceled.LookUpEditControl.Properties.ShowHeader = false;
            // Two fixed entries map the boolean IsCanceled to localized texts, true to the
            // canceled text and false to the not-canceled text; the Key value member writes the
            // bool straight back through the binding below.
            var ds = new List<KeyValuePair<bool, string>>
                     {
                         new KeyValuePair<bool, string>(true, Resources.ContractDetailsView_IsCanceled),
                         new KeyValuePair<bool, string>(false, Resources.ContractDetailsView_IsNotCanceledState)
                     };

            cboCanceled.LookUpEditControl.Properties.DataSource = ds;

            cboCanceled.LookUpEditControl.DataBindings.Add("EditValue", bsVertrag, "IsCanceled");


            tsbtnChangePerson.Image = ImageResources.PersonsSearch;

            btnOpenPersonDetails.Image = ImageResources.Users;

            // Visible follows IsBudgetRelevant with formatting enabled, so the budget button shows
            // or hides whenever the bound contract changes.
            btnPrintBudget.DataBindings.Add("Visible", bsVertrag, "IsBudgetRelevant", true, DataSourceUpdateMode.OnPropertyChanged);
            btnPrintBudget.Image = ImageResources.BudgetPrint;

            // The Format handler turns the bound VertragsStatus into a bool: the change-person
            // button is visible only while StatusTyp is NoStatus, so a contract with any other
            // status hides it. The separator below uses the same rule, so both appear and
            // disappear together.
            tsbtnChangePerson.DataBindings.Add("Visible", bsVertrag, "VertragsStatus", true, DataSourceUpdateMode.OnPropertyChanged)
                             .Format += (sender, args) =>
                                        {
                                            var value = (ts_DataPersContractStatus) args.Value;

                                            args.Value = value.StatusTyp == ts_DataPersContractStatus.ContractStatusTyp.NoStatus;
                                        };
            tssChangePerson.DataBindings.Add("Visible", bsVertrag, "VertragsStatus", true, DataSourceUpdateMode.OnPropertyChanged)
                             .Format += (sender, args) =>
                                        {
                                            var value = (ts_DataPersContractStatus)args.Value;

                                            args.Value = value.StatusTyp == ts_DataPersContractStatus.ContractStatusTyp.NoStatus;
                                        };

        }

        /// <summary>
        /// Der dargestellte Vertrag
        /// </summary>
        public ts_DataPersContract Contract
        {
            get
            {
                return m_vertrag;
            }
            set
            {
                // The binding source is emptied before m_vertrag changes, so bindings detach from
                // the previous contract before the new one is added near the end of the setter.
                bsVertrag.Clear();

                m_vertrag = value;

                // The caption is rebuilt from the person name on each assignment;
                // ChangeContractPerson repeats this after the person changes.
                Caption = ContractDetailsView_SR.DialogCaption.Add(m_vertrag.PersonName, " - ");

                m_isContractEditable = m_userService.IsContractEditable(m_vertrag);

                // New contracts may be created only by users in at least one user group whose
                // permission area is Module and whose write right is exactly Gedurft.
                btnNewContract.Enabled = ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Module && n.Schreiben == GroupRight.Gedurft);

                // Saving, deleting and changing the person are allowed when the user service
                // reports the contract as editable, when there is no ContractPerso, or when its
                // write right is above None. Example: not editable and a ContractPerso with
                // Schreiben None gives false and disables all four buttons. cboCanceled and
                // cboOwner follow only m_isContractEditable.
                bool allowed = m_isContractEditable || m_vertrag.ContractPerso == null || m_vertrag.ContractPerso.Schreiben > GroupRight.None;

                btnSaveContractAndCloseForm.Enabled = allowed;
                btnDeleteContract.Enabled = allowed;
                btnSaveContract.Enabled = allowed;
                tsbtnChangePerson.Enabled = allowed;

                cboCanceled.Enabled = m_isContractEditable;

                // The groups the user may write to in the Module area become the owner combo's
                // choices.
                var ugs = ts_evt.Security.User.UserGroups.Where(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Module && n.Schreiben == GroupRight.Gedurft)
                    .Select(n => n.Gruppe)
                    .ToList();

                // Old bindings are removed first so that repeated assignments do not stack a
                // second EditValue binding on the owner combo.
                cboOwner.LookUpEditControl.DataBindings.Clear();
                
                // When the contract's group is not among the writable groups, the combo gets no
                // list and no binding. It only shows the group's name as its null text and stays
                // disabled, so the owner cannot be changed from here.
                if (!ugs.Contains(m_vertrag.ModulGruppe))
                {
                    cboOwner.LookUpEditControl.Properties.DataSource = null;
                    cboOwner.LookUpEditControl.Properties.NullText = m_vertrag.ModulGruppe.Name;
                    cboOwner.Enabled = false;
                }
                else
                {
                    cboOwner.LookUpEditControl.Properties.DataSource = ugs;
                    cboOwner.Enabled = m_isContractEditable;
                    cboOwner.LookUpEditControl.DataBindings.Add("EditValue", bsVertrag, "ModulGruppe");
                }

                // Adding the contract last makes the bindings created above pick up its values at
                // once.
                bsVertrag.Add(m_vertrag);

                UpdatePrintButton();
                UpdateStatusbar();

                // m_refresh is set only by btnRefresh_Click. A normal assignment rebuilds all
                // tabs, while a refresh keeps them and refreshes the existing pages; the flag is
                // cleared afterwards in both cases.
                if (!m_refresh)
                {
                    InitPages();
                }
                else
                {
                    RefreshPages();
                }

                m_refresh = false;
            }
        }

        /// <summary>
        /// Rebuilds the drop-down of data-sheet templates that fit the current contract; with no
        /// matching template the button is hidden.
        /// </summary>
        private void UpdatePrintButton()
        {
            var templates = ts_evt.BasicCache.GetData_C<ts_DataTemplate_C>(ts_BasicData.btWordTemplates)
                .Where(TemplateIsValidForPrinting)
                .ToList();

            if (templates.Count == 0)
            {
                tsbtnPrintDataSheetDocuments.Visible = false;
                return;
            }

            // Items are cleared before re-adding so that each rebuild produces one menu entry per
            // matching template; each item carries its template in Tag for the click handler.
            tsbtnPrintDataSheetDocuments.DropDownItems.Clear();
            foreach (var template in templates)
            {
                var item = new ToolStripMenuItem(template.Name)
                {
                    Tag = template
                };
                item.Click += PrintTemplateMenuItemOnClick;

                tsbtnPrintDataSheetDocuments.DropDownItems.Add(item);
            }

            tsbtnPrintDataSheetDocuments.Visible = true;
        }

        private void PrintTemplateMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            // The command is resolved on each click and gets the clicked item's template with the
            // current contract as its only contract; it runs only when CanExecute accepts that
            // parameter.
            var command = Dependency.Resolve<PrintContractDataSheetCommand>();

            var parameter = new PrintContractDataSheetCommandParameter
            {
                Template = (ts_DataTemplate)((ToolStripMenuItem)sender).Tag,
                Contracts = new[]
                            {
                                m_vertrag
                            }
            };

            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        private bool TemplateIsValidForPrinting(ts_DataTemplate template)
        {
            // A template qualifies only if a contract is set and the template's report type is
            // DatasheetGD; a template whose module is Null fits every contract.
            if (m_vertrag == null)
            {
                return false;
            }

            if (template.ReportType != ts_ReportType.DatasheetGD)
            {
                return false;
            }
            
            if (template.Module == ts_Module.Null)
            {
                return true;
            }

            // Otherwise the template's module and the contract group's module are combined
            // bitwise, and the template fits when the AND is not Null, that is, when they share at
            // least one flag.
            return !((m_vertrag.ModulGruppe.Modul & template.Module) == ts_Module.Null);
        }

        private void InitPages()
        {
            // Rebuilds the tab set from scratch: it clears the tabs, starts a new page list, adds
            // the module-specific pages, appends the status page from Datepage and then hands the
            // contract to whichever tab is selected.
            tabContract.TabPages.Clear();

            ts_Module modul = m_vertrag.ModulGruppe.Modul;

            m_pages = new List<IContractDetailsPage>();

            // Modules not listed here add no module-specific pages, leaving only the status page.
            switch (modul)
            {
                case ts_Module.Dispo:
                    InititalizeDispoPages();
                    break;
                case ts_Module.ChoirAddress:
                    InitializePersoPages();
                    break;
                case ts_Module.Chorus:
                    InitializeChorPages();
                    break;
                case ts_Module.Orchestra:
                    InitializeOrchestraPages();
                    break;
                case ts_Module.Ballet:
                    InitializeBalletPages();
                    break;
            }

            Datepage();

            InitializeCurrentPage();
        }

        /// <summary>
        /// Aktualisiert die Statusbar
        /// </summary>
        private void UpdateStatusbar()
        {
            // The four values come back through out parameters from the contract; a missing user
            // is shown with the Unknown text while the date is still formatted.
            DateTime created;
            ts_DataUser createdUser;
            DateTime lastModified;
            ts_DataUser lastModifiedUser;
            m_vertrag.GetContractCreatedAndModifiedDetails(out created, out createdUser, out lastModified, out lastModifiedUser);

            lblCreatedValue.Text = string.Format(ContractDetailsView_SR.CreationAndModificationInfo_Format,
                                                  created,
                                                  createdUser != null ? createdUser.DisplayValue : ContractDetailsView_SR.Unknown);
            lblModifiedValue.Text = string.Format(ContractDetailsView_SR.CreationAndModificationInfo_Format,
                                                  lastModified,
                                                  lastModifiedUser != null ? lastModifiedUser.DisplayValue : ContractDetailsView_SR.Unknown);
        }

        /// <summary>
        /// The choir, orchestra and ballet sets differ only in their first info page; the
        /// choir-address set in InitializePersoPages has no misc page.
        /// </summary>
        private void InitializeChorPages()
        {
            AddPage(new ChorInfoPage());
            AddPage(new ProductionPage());
            AddPage(Dependency.Resolve<DocumentsPage>());
            AddPage(new CollectiveMiscInfoPage());
        }

        private void InitializePersoPages()
        {
            AddPage(new PersoInfoPage());
            AddPage(new ProductionPage());
            AddPage(Dependency.Resolve<DocumentsPage>());
        }

        private void InitializeOrchestraPages()
        {
            AddPage(new OrchestraInfoPage());
            AddPage(new ProductionPage());
            AddPage(Dependency.Resolve<DocumentsPage>());
            AddPage(new CollectiveMiscInfoPage());
        }

        private void InitializeBalletPages()
        {
            AddPage(new BalletInfoPage());
            AddPage(new ProductionPage());
            AddPage(Dependency.Resolve<DocumentsPage>());
            AddPage(new CollectiveMiscInfoPage());
        }

        private void Datepage()
        {
            // Datepage runs after the module pages, so the status page is always the last tab.
            AddPage(new ctrlPersStatus(Dependency.Resolve<IColorService>()
                                       , Dependency.Resolve<IMessageService>()
                                       , Dependency.Resolve<IAbsenteeismService>()));
        }

        private void InititalizeDispoPages()
        {
            // Extra and Season share one branch. Example: a Season contract for a user with the
            // required license gets DispoInfo, RolesAndDates, RoleBudget, guest misc, Documents
            // and then the status page. An Extra contract without the license gets DispoInfo,
            // guest misc, Documents and the status page. Any other contract type gets only
            // Documents and the status page.
            switch (m_vertrag.ContractType.VArt)
            {
                case ts_DataPersContractType.ts_VArt.Extra:
                case ts_DataPersContractType.ts_VArt.Season:
                    var page = Dependency.Resolve<DispoInfoPage>();
                    // Changes in the info page's list send a refresh request to every page through
                    // RdpOnListChanged.
                    page.ListChanged += RdpOnListChanged;
                    AddPage(page);

                    var licenseManager = Dependency.Resolve<Jalbeno.Core.License.LicenseManager>();
                    // The roles-and-dates page is added only when the user's licensed products
                    // include this specific product.
                    if (licenseManager.GetUserLicensedProducts().Any(n => n == JalbenoProduct.EnsembleEntertainmentManager))
                    {
                        AddPage(Dependency.Resolve<RolesAndDatesPage>());
                    }

                    if (m_vertrag.ContractType.VArt == ts_DataPersContractType.ts_VArt.Season)
                    {
                        AddPage(new RoleBudgetPage());
                    }

                    AddPage(new DispoGuestContractMiscPagePage());

                    break;
                case ts_DataPersContractType.ts_VArt.Ensemble:
                    AddPage(new DispoEnsemblePage());
                    AddPage(new ProductionPage());
                    break;
            }
            AddPage(Dependency.Resolve<DocumentsPage>());
        }

        /// <summary>
        /// Handler, für den Event Raiser der DispoDokumentePage
        /// </summary>
        /// <param name="sender">Der Atsender des Events</param>
        /// <param name="eventArgs">Die Eventargs (leer)</param>
        private void RdpOnListChanged(object sender, EventArgs eventArgs)
        {
            // Every page, the sender included, is asked to refresh.
            m_pages.ForEach(n => n.RequestRefresh());
        }

        /// <summary>
        /// Fügt dieser Instanz eine neue Seite hinzu
        /// </summary>
        /// <param name="page">Die hinzuzufügende Seite</param>
        private void AddPage(IContractDetailsPage page)
        {
            // Tab order equals the order of AddPage calls; the page object is kept in the tab's
            // Tag, which InitializeCurrentPage and RefreshPages read back.
            m_pages.Add(page);

            page.PageControl.Dock = DockStyle.Fill;
            page.PageControl.BackColor = System.Drawing.Color.Transparent;

            var tabPage = new TabPage(page.Caption)
                          {
                              Tag = page,
                              UseVisualStyleBackColor = true,
                              Padding = new Padding(3)
                          };

            tabPage.Controls.Add(page.PageControl);

            tabContract.TabPages.Add(tabPage);
        }

        /// <summary>
        /// Aktualisiert die auf dem <see cref="TabControl" /> ausgewählte Seite
        /// </summary>
        /// <param name="sender">Der Sender des Events</param>
        /// <param name="e">Die Eventargs (leer)</param>
        private void tabContract_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeCurrentPage();
        }

        private void InitializeCurrentPage()
        {
            // A page receives the contract from this view only here, when its tab is selected or
            // when the pages are first built. The edit flag is set before the contract, so it is
            // already in place when the page gets the contract.
            if (tabContract.SelectedTab == null)
            {
                return;
            }

            var page = tabContract.SelectedTab.Tag as IContractDetailsPage;
            if (page != null)
            {
                page.IsContractEditable = m_isContractEditable;
                page.Contract = m_vertrag;
            }
        }

        /// <summary>
        /// Methode zum Schließen eines Dialogs
        /// </summary>
        /// <param name="force">Ob geschlossen werden soll, auch wenn eventuell ein Fehler auftritt</param>
        /// <returns>Ob der Dialog geschlossen werden kann</returns>
        public override bool CloseView(bool force)
        {
            // Commits pending binding edits into the contract before the dirty checks below.
            bsVertrag.EndEdit();

            if (m_pages != null)
            {
                // Each page first writes back its values and may then veto closing. The first veto
                // returns false at once, which leaves later pages unprocessed and skips the save
                // question.
                foreach (IContractDetailsPage page in m_pages)
                {
                    var args = new CancelEventArgs();
                    page.BeforeSaving();
                    page.OnBeforeClosing(args);

                    if (args.Cancel)
                    {
                        return false;
                    }
                }
            }

            // Closing needs no question when the contract is not new and neither it, its
            // ContractPerso (when it has one) nor its ContractDetail is dirty.
            if (!m_vertrag.IsNew && !m_vertrag.IsDirty
                && (!m_vertrag.HasContractPerso || m_vertrag.ContractPerso == null || !m_vertrag.ContractPerso.IsDirty)
                && (m_vertrag.ContractDetail == null || !m_vertrag.ContractDetail.IsDirty))
            {
                return true;
            }

            // Yes closes only if saving succeeds; No discards the contract's changes and closes;
            // Cancel keeps the view open.
            MessageServiceResult result = m_messageService.AskYesNoCancelQuestion(ContractDetailsView_SR.SaveChangesQuestion);
            switch (result)
            {
                case MessageServiceResult.Yes:
                    if (!SaveContract())
                    {
                        return false;
                    }
                    break;
                case MessageServiceResult.No:
                    m_vertrag.RejectChanges();
                    break;
                case MessageServiceResult.Cancel:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Event-Handler für das Löschen eines Vertrags
        /// </summary>
        /// <param name="sender">Der Sender des Events</param>
        /// <param name="e">Die Eventargs (leer)</param>
        private void btnDeleteContract_Click(object sender, EventArgs e)
        {
            // The view closes only when the contract service reports the contract as deleted.
            if (DeleteContract())
            {
                Close(true);
            }
        }

        /// <summary>
        /// Event-Handler für das Speichern des Vertrags und anschließendem Schließen des Detail-Dialogs
        /// </summary>
        /// <param name="sender">Der Sender des Events</param>
        /// <param name="e">Die Eventargs (leer)</param>
        private void btnSaveContractAndCloseForm_Click(object sender, EventArgs e)
        {
            // A failed save leaves the view open; SaveContract has already shown the error.
            if (!SaveContract())
            {
                return;
            }

            Close(false);
        }

        /// <summary>
        /// Speichert den Vertrag
        /// </summary>
        /// <returns>True falls der Vertrag gespeichert wurde, ansonsten false</returns>
        private bool SaveContract()
        {
            // Same preparation as in CloseView: commit binding edits, then let every page write
            // its values into the contract so that the save sees them.
            bsVertrag.EndEdit();

            if (m_pages != null)
            {
                foreach (IContractDetailsPage page in m_pages)
                {
                    page.BeforeSaving();
                }
            }

            try
            {
                // Any exception while saving is shown as an error message and turned into false,
                // so callers stay open instead of closing.
                Dependency.Resolve<IContractViewService>()
                          .SaveContract(m_vertrag);
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(ContractDetailsView_SR.UnknownErrorWhenSavingContact_Message, ex);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Löscht den Vertrag
        /// </summary>
        /// <returns>True falls der Vertrag gelöscht wurde, ansonsten false</returns>
        private bool DeleteContract()
        {
            return m_contractService.AskAndDeleteContract(m_vertrag);
        }

        private void btnSaveContract_Click(object sender, EventArgs e)
        {
            // The result is not needed here; on failure SaveContract has already shown the error.
            SaveContract();
        }

        private void btnNewContract_Click(object sender, EventArgs e)
        {
            // Only the contract's own IsNew and IsDirty flags are checked here, unlike CloseView,
            // which also looks at ContractPerso and ContractDetail.
            if (m_vertrag.IsNew || m_vertrag.IsDirty)
            {
                MessageServiceResult result = m_messageService.AskYesNoCancelQuestion(ContractDetailsView_SR.SaveChangesQuestion);
                switch (result)
                {
                    case MessageServiceResult.Yes:
                        if (!SaveContract())
                        {
                            return;
                        }
                        break;
                    case MessageServiceResult.No:
                        m_vertrag.RejectChanges();
                        break;
                    case MessageServiceResult.Cancel:
                        return;
                }
            }

            // The current view closes before the add dialog opens. The dialog is preselected with
            // this contract's module and person, and a confirmed new contract is opened through
            // the contract view service.
            Close(true);

            var form = new frmAddContract
                              {
                                  PreSelectedBereich = m_vertrag.ModulGruppe.Modul,
                                  PreSelectedPerson = m_vertrag.Person
                              };

            if (DialogResult.OK == form.ShowDialog())
            {
                Dependency.Resolve<IContractViewService>().ShowContract(form.Vertrag);
            }
        }

        /// <summary>
        /// Event-Handler für das Aktualisieren des Vertrags
        /// </summary>
        /// <param Name="sender">Der Sender des Events</param>
        /// <param name="e">Eventargs (leer)</param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (Contract != null)
            {
                // Setting m_refresh before assigning Contract makes the setter refresh the
                // existing pages instead of rebuilding the tabs. Cached ts_DataPersonal data is
                // dropped before the contract is read again by its VertragsNr.
                m_refresh = true;
                ts_evt.DataCache.Remove(typeof(ts_DataPersonal));
                var reloaded = new ts_DataPersContract_C(ts_evt.aktConnection, Contract.VertragsNr).FirstOrDefault();
                // If no contract with that number is found, the flag is reset and the current
                // contract stays shown.
                if (reloaded == null)
                {
                    m_refresh = false;
                    return;
                }
                Contract = reloaded;
            }
        }

        /// <summary>
        /// Aktualisiert alle Seiten
        /// </summary>
        public void RefreshPages()
        {
            // Pages exist only after the first contract assignment. Every page gets a refresh
            // request, and the selected page also receives the contract again right away.
            if (m_pages != null)
            {
                m_pages.ForEach(p => p.RequestRefresh());

                var page = tabContract.SelectedTab.Tag as IContractDetailsPage;

                if (page != null)
                {
                    page.Contract = m_vertrag;
                }
            }
        }

        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            // Without a contract nothing happens; otherwise the copy dialog is opened for the
            // current contract.
            if (Contract == null)
            {
                return;
            }

            CopyContractDialog.ShowCopyDialog(Contract);
        }

        /// <summary>
        /// Konfiguriert die Ansicht
        /// </summary>
        /// <param name="configuration">Die Konfiguration</param>
        public void Configure(IViewConfiguration configuration)
        {
            object o;

            // Without a "contract" entry the view is left unchanged; an entry of another type
            // makes the cast throw.
            if (configuration.PropertyBag.TryGetValue("contract", out o))
            {
                Contract = (ts_DataPersContract)o;
            }
        }

        private void tsbtnChangePerson_Click(object sender, EventArgs e)
        {
            ChangeContractPerson();
        }

        /// <summary>
        /// Behandelt den Wechsel der Person auf dem Vertrag.
        /// </summary>
        private void ChangeContractPerson()
        {
            // All failed checks are collected first and shown in one message, each line prefixed
            // with "- ", so the user sees every reason at once. For example, a contract with a
            // status and with existing dates yields two lines.
            List<string> errors = new List<string>();

            if (m_vertrag.VertragsStatus.StatusTyp != ts_DataPersContractStatus.ContractStatusTyp.NoStatus)
            {
                errors.Add(Resources.ContractDetailsView_ChangeContractPerson_InvalidStatus);
            }

            // Any Module-area group equal to the contract's group counts here, whatever its write
            // right, unlike the Gedurft filter used in the Contract setter.
            bool isAllowed = ts_evt.Security.User.UserGroups.Any(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Module
                                                                       && ug.Gruppe == this.Contract.ModulGruppe);

            if (!isAllowed)
            {
                errors.Add(Resources.ContractDetailsView_ChangeContractPerson_PermissionToCheckDatesMissing);
            }

            // Roles with RolleId 0 are ignored; any other role with at least one date blocks the
            // change.
            if (m_vertrag.ContractRolle.Where(r => r.RolleId != 0)
                         .Any(r => r.ContractDates.Any()))
            {
                errors.Add(Resources.ContractDetailsView_ChangeContractPerson_DatesFound);
            }

            // Without at least the right Gedurft on confirmations, the missing-permission message
            // replaces the check for existing confirmations.
            if (ts_DataPersContractConfirmation_C.GetPermission() < GroupRight.Gedurft)
            {
                errors.Add(Resources.ContractDetailsView_ChangeContractPerson_PermissionToCheckDocumentsMissing);
            }
            else if (m_vertrag.ContractConfirmations.Any())
            {
                errors.Add(Resources.ContractDetailsView_ChangeContractPerson_DocumentsFound);
            }

            if (errors.Count > 0)
            {
                string errorMessage = errors.JoinToString(Environment.NewLine, (string s) => "- " + s);
                string message = string.Format(Resources.ContractDetailsView_ChangeContractPerson_ErrorMessage, errorMessage);

                m_messageService.ShowError(message);
                return;
            }

            // The contact dialog is opened for the contract's module group. Only a returned person
            // that is not new replaces the contract's person and updates the caption; a null
            // result leaves the contract unchanged.
            AddContactParameter param = new AddContactParameter { ModuleGroup = m_vertrag.ModulGruppe, OpenText = Resources.ContractDetailsView_ChangeContractPerson_SelectionButtonCaption };
            AddContactResult addResult = m_contactViewService.AddContact(param);

            if (addResult != null && !addResult.Person.IsNew)
            {
                m_vertrag.Person = addResult.Person;
                Caption = ContractDetailsView_SR.DialogCaption.Add(m_vertrag.PersonName, " - ");
            }
        }
        
        private void btnPrintBudget_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from budget printing are shown to the user instead of being propagated.
                m_contractService.PrintBudget(m_vertrag);
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(ex);
            }
        }

        private void btnOpenPersonDetails_Click(object sender, EventArgs e)
        {
            // Opens the contact details for the contract's current person.
            m_contactViewService.OpenContactDetailsView(Contract.Person);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns bsVertrag.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The header tool strip holds the save, new, delete, refresh, copy,
        /// change-person, print and person buttons. The footer status strip holds the owner and
        /// canceled combos, a spring filler that pushes the created and modified labels to the
        /// right, and those labels. Tab changes run InitializeCurrentPage. The print drop-down has
        /// no click handler of its own, since its menu items are created in UpdatePrintButton.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.ToolStripDropDownMenu.set_ShowImageMargin(System.Boolean)", Justification = "Color needs no resource text")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractDetailsView));
            this.bsVertrag = new System.Windows.Forms.BindingSource(this.components);
            this.tabContract = new System.Windows.Forms.TabControl();
            this.headerStrip = new System.Windows.Forms.ToolStrip();
            this.btnSaveContractAndCloseForm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNewContract = new System.Windows.Forms.ToolStripButton();
            this.btnSaveContract = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteContract = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tssChangePerson = new Jalbeno.Framework.Forms.Controls.ToolStripSeparatorEx();
            this.tsbtnChangePerson = new Jalbeno.Framework.Forms.Controls.ToolStripButtonEx();
            this.tsbtnPrintDataSheetDocuments = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnPrintBudget = new Jalbeno.Framework.Forms.Controls.ToolStripButtonEx();
            this.footerStrip = new System.Windows.Forms.StatusStrip();
            this.lblOwner = new System.Windows.Forms.ToolStripStatusLabel();
            this.cboOwner = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.lblCanceled = new System.Windows.Forms.ToolStripStatusLabel();
            this.cboCanceled = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.lblFiller = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCreated = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCreatedValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblLastModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblModifiedValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenPersonDetails = new Jalbeno.Framework.Forms.Controls.ToolStripButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.bsVertrag)).BeginInit();
            this.headerStrip.SuspendLayout();
            this.footerStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabContract
            // 
            resources.ApplyResources(this.tabContract, "tabContract");
            this.tabContract.Name = "tabContract";
            this.tabContract.SelectedIndex = 0;
            this.tabContract.SelectedIndexChanged += new System.EventHandler(this.tabContract_SelectedIndexChanged);
            // 
            // headerStrip
            // 
            this.headerStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveContractAndCloseForm,
            this.toolStripSeparator3,
            this.btnNewContract,
            this.btnSaveContract,
            this.btnDeleteContract,
            this.toolStripSeparator2,
            this.btnRefresh,
            this.tsbtnCopy,
            this.tssChangePerson,
            this.tsbtnChangePerson,
            this.tsbtnPrintDataSheetDocuments,
            this.btnPrintBudget,
            this.toolStripSeparator4,
            this.btnOpenPersonDetails});
            resources.ApplyResources(this.headerStrip, "headerStrip");
            this.headerStrip.Name = "headerStrip";
            // 
            // btnSaveContractAndCloseForm
            // 
            resources.ApplyResources(this.btnSaveContractAndCloseForm, "btnSaveContractAndCloseForm");
            this.btnSaveContractAndCloseForm.Name = "btnSaveContractAndCloseForm";
            this.btnSaveContractAndCloseForm.Click += new System.EventHandler(this.btnSaveContractAndCloseForm_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnNewContract
            // 
            this.btnNewContract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNewContract, "btnNewContract");
            this.btnNewContract.Name = "btnNewContract";
            this.btnNewContract.Click += new System.EventHandler(this.btnNewContract_Click);
            // 
            // btnSaveContract
            // 
            this.btnSaveContract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSaveContract, "btnSaveContract");
            this.btnSaveContract.Name = "btnSaveContract";
            this.btnSaveContract.Click += new System.EventHandler(this.btnSaveContract_Click);
            // 
            // btnDeleteContract
            // 
            this.btnDeleteContract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDeleteContract, "btnDeleteContract");
            this.btnDeleteContract.Name = "btnDeleteContract";
            this.btnDeleteContract.Click += new System.EventHandler(this.btnDeleteContract_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // tsbtnCopy
            // 
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnCopy, "tsbtnCopy");
            this.tsbtnCopy.Name = "tsbtnCopy";
            this.tsbtnCopy.Click += new System.EventHandler(this.tsbtnCopy_Click);
            // 
            // tssChangePerson
            // 
            this.tssChangePerson.Name = "tssChangePerson";
            resources.ApplyResources(this.tssChangePerson, "tssChangePerson");
            // 
            // tsbtnChangePerson
            // 
            resources.ApplyResources(this.tsbtnChangePerson, "tsbtnChangePerson");
            this.tsbtnChangePerson.Name = "tsbtnChangePerson";
            this.tsbtnChangePerson.Click += new System.EventHandler(this.tsbtnChangePerson_Click);
            // 
            // tsbtnPrintDataSheetDocuments
            // 
            resources.ApplyResources(this.tsbtnPrintDataSheetDocuments, "tsbtnPrintDataSheetDocuments");
            this.tsbtnPrintDataSheetDocuments.Name = "tsbtnPrintDataSheetDocuments";
            // 
            // btnPrintBudget
            // 
            this.btnPrintBudget.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPrintBudget, "btnPrintBudget");
            this.btnPrintBudget.Name = "btnPrintBudget";
            this.btnPrintBudget.Click += new System.EventHandler(this.btnPrintBudget_Click);
            // 
            // footerStrip
            // 
            resources.ApplyResources(this.footerStrip, "footerStrip");
            this.footerStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblOwner,
            this.cboOwner,
            this.lblCanceled,
            this.cboCanceled,
            this.lblFiller,
            this.lblCreated,
            this.lblCreatedValue,
            this.toolStripSeparator1,
            this.lblLastModified,
            this.lblModifiedValue});
            this.footerStrip.Name = "footerStrip";
            this.footerStrip.SizingGrip = false;
            // 
            // lblOwner
            // 
            this.lblOwner.Name = "lblOwner";
            resources.ApplyResources(this.lblOwner, "lblOwner");
            // 
            // cboOwner
            // 
            resources.ApplyResources(this.cboOwner, "cboOwner");
            this.cboOwner.Name = "cboOwner";
            // 
            // lblCanceled
            // 
            this.lblCanceled.Name = "lblCanceled";
            resources.ApplyResources(this.lblCanceled, "lblCanceled");
            // 
            // cboCanceled
            // 
            resources.ApplyResources(this.cboCanceled, "cboCanceled");
            this.cboCanceled.Name = "cboCanceled";
            // 
            // lblFiller
            // 
            this.lblFiller.Name = "lblFiller";
            resources.ApplyResources(this.lblFiller, "lblFiller");
            this.lblFiller.Spring = true;
            // 
            // lblCreated
            // 
            this.lblCreated.Name = "lblCreated";
            resources.ApplyResources(this.lblCreated, "lblCreated");
            // 
            // lblCreatedValue
            // 
            this.lblCreatedValue.Name = "lblCreatedValue";
            resources.ApplyResources(this.lblCreatedValue, "lblCreatedValue");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // lblLastModified
            // 
            this.lblLastModified.Name = "lblLastModified";
            resources.ApplyResources(this.lblLastModified, "lblLastModified");
            // 
            // lblModifiedValue
            // 
            this.lblModifiedValue.Name = "lblModifiedValue";
            resources.ApplyResources(this.lblModifiedValue, "lblModifiedValue");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // btnOpenPersonDetails
            // 
            resources.ApplyResources(this.btnOpenPersonDetails, "btnOpenPersonDetails");
            this.btnOpenPersonDetails.Name = "btnOpenPersonDetails";
            this.btnOpenPersonDetails.Click += new System.EventHandler(this.btnOpenPersonDetails_Click);
            // 
            // ContractDetailsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabContract);
            this.Controls.Add(this.footerStrip);
            this.Controls.Add(this.headerStrip);
            this.Name = "ContractDetailsView";
            ((System.ComponentModel.ISupportInitialize)(this.bsVertrag)).EndInit();
            this.headerStrip.ResumeLayout(false);
            this.headerStrip.PerformLayout();
            this.footerStrip.ResumeLayout(false);
            this.footerStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The contract currently shown; it is replaced only through the Contract setter.
        /// </summary>
        private ts_DataPersContract m_vertrag;
        /// <summary>
        /// Pages in tab order; null until the first contract assignment, which is why CloseView,
        /// SaveContract and RefreshPages check it.
        /// </summary>
        private IList<IContractDetailsPage> m_pages;
        /// <summary>
        /// True only while a refresh-triggered Contract assignment runs.
        /// </summary>
        private bool m_refresh;
        private readonly IMessageService m_messageService;
        private readonly IContactViewService m_contactViewService;
        private readonly IContractService m_contractService;
        private readonly IUserService m_userService;
        /// <summary>
        /// Result of the user service's editability check for the current contract, passed to each
        /// page when its tab is selected.
        /// </summary>
        private bool m_isContractEditable;

        private IContainer components;
        /// <summary>
        /// Holds only the current contract; the form's data bindings read from it and write to it.
        /// </summary>
        private BindingSource bsVertrag;
        private TabControl tabContract;
        private ToolStrip headerStrip;
        private ToolStripButton btnDeleteContract;
        private StatusStrip footerStrip;
        private ToolStripStatusLabel lblOwner;
        private ToolStripButton btnSaveContractAndCloseForm;
        private ToolStripStatusLabel lblCreated;
        private ToolStripStatusLabel lblCreatedValue;
        private ToolStripStatusLabel lblLastModified;
        private ToolStripStatusLabel lblModifiedValue;
        private ToolStripStatusLabel lblFiller;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSaveContract;
        private ToolStripButton btnNewContract;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnRefresh;
        private ToolStripButton tsbtnCopy;
        private LookUpEditToolStripItem cboOwner;
        private LookUpEditToolStripItem cboCanceled;
        private ToolStripStatusLabel lblCanceled;
        private ToolStripSeparatorEx tssChangePerson;
        private ToolStripButtonEx tsbtnChangePerson;
        private ToolStripButtonEx btnPrintBudget;
        private ToolStripDropDownButton tsbtnPrintDataSheetDocuments;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButtonEx btnOpenPersonDetails;
    }
}
