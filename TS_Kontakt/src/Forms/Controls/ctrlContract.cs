/*
 * Shows a person's contracts as a tab page, with a contract list beside the person's confidential
 * data and a toolbar to add, delete and print. Setting Person fills the list from the person's
 * contracts and then recomputes the print buttons. The print buttons OR together the module flags
 * of all listed contracts and keep only contract templates that match those flags. With no
 * matching template, a plain button prints the contract list. Otherwise a split button prints the
 * list on click and offers one menu item per template, each printing a data sheet for the selected
 * contracts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt.Commands;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrlContract : UserControl, IPersonTabControl
    {
        /// <summary>
        /// The person being shown, assigned only through SetPers; null disables the whole control.
        /// </summary>
        ts_DataPersonal m_person;

        public ctrlContract()
        {
            InitializeComponent();

            // In the designer, stop once the controls exist so that no images or runtime services
            // are touched.
            if (DesignUtilities.InDesignMode)
                return;

            btnNew.Image = ImageResources.Add;
            btnDelete.Image = ImageResources.Delete;
            btnPrintContractlist.Image = ImageResources.GenericPrint;
            tsbtnPrintListOrDocuments.Image = ImageResources.GenericPrint;

            // Anzeige von Fehlern aktivieren
            ctrlVertragsListe1.ShowErrors = true;
        }

        /// <summary>
        /// Shows exactly one of the two print buttons. Each template menu item carries its template
        /// in Tag, and PrintTemplateMenuItemOnClick reads it back from there.
        /// </summary>
        private void LoadPrintableTemplates(int moduleFlag)
        {
            List<ts_DataTemplate> templates = ts_evt.BasicCache.GetData_C<ts_DataTemplate_C>(ts_BasicData.Template)
                .Where(t => TemplateIsValidForPrinting(t, moduleFlag)).ToList();

            if (templates.Count == 0)
            {
                btnPrintContractlist.Visible = true;
                tsbtnPrintListOrDocuments.Visible = false;
            }
            else
            {
                // The drop-down is cleared first so that repeated calls after add, delete or
                // person changes do not pile up duplicate items.
                tsbtnPrintListOrDocuments.DropDownItems.Clear();
                foreach (ts_DataTemplate template in templates)
                {
                    var menuItem = new ToolStripMenuItem(template.Name) {Tag = template};
                    menuItem.Click += PrintTemplateMenuItemOnClick;
                    tsbtnPrintListOrDocuments.DropDownItems.Add(menuItem);
                }

                btnPrintContractlist.Visible = false;
                tsbtnPrintListOrDocuments.Visible = true;
            }
        }

        /// <summary>
        /// A template is kept when its report type is rtVertrag and its module is either unset or
        /// shares a bit with moduleFlag. For example, contracts with flag values 1 and 4 give
        /// moduleFlag 5. A template with module 4 passes, because 5 &amp; 4 = 4, while one with
        /// module 2 fails, because 5 &amp; 2 = 0. With moduleFlag 0, only templates without a
        /// module pass.
        /// </summary>
        private bool TemplateIsValidForPrinting(ts_DataTemplate template, int moduleFlag)
        {
            if (template.ReportType != ts_ReportTypeEnum.rtVertrag)
                return false;

            // Wenn das Modul leer ist, dann gilt es für alle Module
            if (template.Module == ts_Module.mInvalid)
                return true;

            // Wenn das gesuchte Modul verwendet wird, dann ist das Template gültig
            return (moduleFlag & (int) template.Module) != 0;
        }

        private void ctrlContract_Load(object sender, EventArgs e)
        {
            if (DesignUtilities.InDesignMode)
                return;

            EditByPersmission();
        }

        /// <summary>
        /// Add and delete are enabled only if at least one of the user's groups has the
        /// bbTerminManager area. This is checked only on Load, so later group changes are not
        /// picked up.
        /// </summary>
        private void EditByPersmission()
        {
            bool hasBusinessRelationManagement =
                ts_evt.Security.User.UserGroups.Any(
                    n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.bbTerminManager);
            btnNew.Enabled = hasBusinessRelationManagement;
            btnDelete.Enabled = hasBusinessRelationManagement;
        }

        /// <summary>
        /// Any dialog result other than OK leaves everything unchanged.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var dlgNewContract = new frmAddContract {PreSelectedPerson = m_person};
            if (DialogResult.OK != dlgNewContract.ShowDialog())
                return;

            // Contracts are reloaded so the new contract is in the person's list before the list
            // control is rebuilt and searched.
            m_person.ReloadContracts();

            // Liste aktualisieren
            ctrlVertragsListe1.Vertraege = m_person.Contracts.Cast<IContractInformation>().ToList();
            ctrlVertragsListe1.LoadData();
            // The new contract may add a module bit, which can change the templates on offer.
            UpdatePrintButtons();

            // The new contract is found again by its VertragsNr, and FirstOrDefault gives null
            // when no number matches.
            ts_DataPersContract contractData = m_person.Contracts.FirstOrDefault(c => c.VertragsNr == dlgNewContract.Vertrag.VertragsNr);
            Dependency.Resolve<IContractViewService>().ShowContract(contractData);
        }

        /// <summary>
        /// Deletes the list's current contract, then recomputes the print buttons because the
        /// remaining contracts may cover fewer modules.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            ctrlVertragsListe1.DeleteCurrent();
            UpdatePrintButtons();
        }

        private void UpdatePrintButtons()
        {
            int moduleFlag = 0;
            // A null or empty list leaves moduleFlag at 0.
            if ((ctrlVertragsListe1.Vertraege != null) && (ctrlVertragsListe1.Vertraege.Count > 0))
            {
                // Starts from 0 and ORs in each contract's ModulGruppe.Modul.
                moduleFlag =
                    ctrlVertragsListe1.Vertraege.Aggregate(
                        0,
                        (i, information) => i | (int) information.ModulGruppe.Modul);
            }

            LoadPrintableTemplates(moduleFlag);
        }

        /// <summary>
        /// The confidential data panel receives the person even when it is null. The print buttons
        /// are recomputed in both branches.
        /// </summary>
        private void SetPers(ts_DataPersonal pers)
        {
            m_person = pers;
            ctrlPersonConfidentialData1.Person = m_person;

            if (m_person == null)
            {
                Enabled = false;
                ctrlVertragsListe1.Vertraege = null;
            }
            else
            {
                Enabled = true;

                ctrlVertragsListe1.Vertraege = m_person.Contracts.Cast<IContractInformation>().ToList();
                ctrlVertragsListe1.LoadData();
            }

            UpdatePrintButtons();
        }

        #region IPersonTabControl Members

        /// <summary>
        /// Every set goes through SetPers, so assigning the same person again reloads the list.
        /// </summary>
        public ts_DataPersonal Person
        {
            get { return m_person; }
            set { SetPers(value); }
        }

        public void RejectChanges()
        {
        }

        /// <summary>
        /// Only the confidential data panel is saved here; the contract list is not saved by this
        /// method.
        /// </summary>
        public void Save()
        {
            ctrlPersonConfidentialData1.Save();
        }

        #endregion

        #region IPersTabControl Members

        public IPersonControl ParentContainer { get; set; }

        public string Caption
        {
            get { return ctrlContract_SR.Control_Caption; }
        }

        public int Sort
        {
            get { return 3; }
        }

        public System.Drawing.Image Image
        {
            get { return ImageResources.Contract; }
        }

        public bool HasReadPermission
        {
            get
            {
                // The tab is readable when ts_evt.HasModul reports any one of these five modules.
                return ts_evt.HasModul(ts_Module.mAnpassung) ||
                       ts_evt.HasModul(ts_Module.mPlanen) ||
                       ts_evt.HasModul(ts_Module.mLeistungsmodul) ||
                       ts_evt.HasModul(ts_Module.mRunning) ||
                       ts_evt.HasModul(ts_Module.mDispo);
            }
        }

        private void ctrlContract_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help page is named after the control, for example "ctrlContract.htm".
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }

        /// <summary>
        /// Handles both the plain button's Click and the split button's main ButtonClick, so both
        /// print the contract list. The command runs only if CanExecute accepts the list control.
        /// </summary>
        private void btnPrintContractlist_Click(object sender, EventArgs e)
        {
            var command = Dependency.Resolve<PrintContractListCommand>();
            if (command.CanExecute(ctrlVertragsListe1))
                command.Execute(ctrlVertragsListe1);
        }

        private void PrintTemplateMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            var command = Dependency.Resolve<PrintContractDataSheetCommand>();
            // The Select over SelectedContracts is deferred, so the selection is read when the
            // command enumerates Contracts.
            var param = new PrintContractDataSheetCommandParameter
                        {
                            Template = (ts_DataTemplate)((ToolStripMenuItem)sender).Tag,
                            Contracts = ctrlVertragsListe1.SelectedContracts.Select(ci => ci.ContractData)
                        };
            if (command.CanExecute(param))
                command.Execute(param);
        }

        #endregion IPersTabControl Members
    }
}
