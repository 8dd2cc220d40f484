/*
 * Edits one export profile in tabs whose pages are declared by the export provider named in the
 * profile's ExportClass. The constructor resolves that provider and throws if there is none. Load
 * then sets the caption, builds the pages and hands the profile to the selected tab's page. Each
 * tab keeps its page in Tag, and a page receives the profile whenever its tab becomes selected.
 * Every save first lets all loaded pages write their values and then saves the profile. A failed
 * save is reported and returns false, so callers can roll back with RejectChanges. The tools menu
 * renames the profile or moves it to an upgrade provider, which rebuilds the tabs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Common.Logging;

using Jalbeno.Framework.Extensions;

using Jalbeno.Core;
using Jalbeno.Core.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Properties;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Export.Forms
{
    public partial class frmEditExport : Form
    {
        private readonly ts_DataPlanExport m_export;
        /// <summary>
        /// This holds the loaded pages in tab order. It is cleared together with the tabs so
        /// OnBeforeSaving reaches only the current provider's pages.
        /// </summary>
        private readonly IList<IExportSettingsPage> m_pages;
        /// <summary>
        /// The message service is resolved only on first use.
        /// </summary>
        private readonly Lazy<IMessageService> m_messageService;
        /// <summary>
        /// This field is replaced when an upgrade is saved.
        /// </summary>
        private IActivityExport m_provider;
        private readonly IExportManager m_exportManager;

        public frmEditExport(ts_DataPlanExport export)
        {
            this.InitializeComponent();

            // In design mode every field stays null, which is why the Load handler checks design
            // mode too.
            if (DesignUtilities.InDesignMode)
                return;

            this.btnTools.Image = Jalbeno.Core.ImageResources.gears;

            m_export = export;
            m_pages = new List<IExportSettingsPage>();
            m_messageService =
                new Lazy<IMessageService>(
                    () => Dependency.Resolve<IMessageService>());

            m_exportManager =
                Dependency.Resolve<IExportManager>();

            m_provider =
                m_exportManager.GetActivityExport(m_export.ExportClass);
            // The exception is thrown from the constructor, before the form can be shown, with the
            // ExportClass in its message.
            if (m_provider == null)
                throw
                    new Exception(
                        string.Format(
                            Resources.frmEditExport_ProviderNotFound,
                            m_export.ExportClass));
        }

        private void SetupFormCaption()
        {
            var providerName =
                m_provider.GetFullVersionedName();
            Text =
                string.Format(
                    Resources.frmEditExport_FormCaption,
                    m_export.Bezeichnung,
                    providerName);
        }

        private void SetupPages()
        {
            // OrderBy is stable, so pages with equal OrderIndex keep the order GetAttributes
            // returned.
            var orderedPages =
                m_provider
                .GetAttributes<ExportPageAttribute>()
                .OrderBy(p => p.OrderIndex);

            foreach (var pageAttribute in orderedPages)
            {
                try
                {
                    var pageType =
                        pageAttribute.PageType;
                    var page =
                        (IExportSettingsPage)Dependency.Resolve(pageType);
                    AddPage(page);
                }
                catch (Exception ex)
                {
                    var log = Dependency.Resolve<ILog>();

                    log.Error(
                        m => m(
                            "Error loading export settings page {0}",
                            pageAttribute.PageTypeName),
                        ex);
                }
            }
        }

        private void AddPage(IExportSettingsPage page)
        {
            // Tag links the tab back to the page for InitializeCurrentPage.
            m_pages.Add(page);

            page.PageControl.Dock =
                DockStyle.Fill;
            page.PageControl.BackColor =
                Color.Transparent;

            var tabPage =
                new TabPage(page.Caption)
                {
                    Tag = page,
                    UseVisualStyleBackColor = true,
                    Padding = new Padding(3)
                };

            tabPage.Controls.Add(page.PageControl);

            tcExportSettings.TabPages.Add(tabPage);
        }

        private void InitializeCurrentPage()
        {
            // No tab is selected when no page could be loaded.
            if (tcExportSettings.SelectedTab == null)
                return;

            var page =
                tcExportSettings.SelectedTab.Tag as IExportSettingsPage;
            // The page is given the profile again on every tab switch, so it reloads from m_export
            // each time.
            if (page != null)
                page.Setting = m_export;
        }

        private bool SaveExport()
        {
            try
            {
                // Pages write their edits into m_export before it is saved. Exceptions from a page
                // or from Save are both caught here, and m_export is left as it is for the caller
                // to roll back.
                OnBeforeSaving();

                m_export.Save();
            }
            catch (Exception ex)
            {
                m_messageService.Value
                    .ShowError(
                        Resources.frmEditExport_SaveDataFailedMessage,
                        ex);
                return false;
            }

            return true;
        }

        private void RenameExport()
        {
            bool cancelClicked;
            var newName =
                InputBox.ShowInputBox(
                    m_export.Bezeichnung,
                    Resources.frmEditExport_RenameExportPrompt,
                    string.Format(
                        Resources.frmEditExport_RenameExportDialogCaption,
                        m_export.Bezeichnung),
                    out cancelClicked);
            // Cancelling or entering an empty name leaves the profile unchanged.
            if (cancelClicked || string.IsNullOrEmpty(newName))
                return;

            m_export.Bezeichnung =
                newName;

            if (!SaveExport())
            {
                // RejectChanges drops the unsaved rename, so the caption keeps the old name.
                m_export.RejectChanges();
            }
            else
            {
                SetupFormCaption();
            }
        }

        private void UpgradeExport()
        {
            var upgradeTargets = m_exportManager
                .GetPossibleUpgrades(m_provider)
                .ToList();

            // When no upgrade exists, the user is told so and nothing changes.
            if (upgradeTargets.Count == 0)
            {
                m_messageService.Value
                    .ShowInformation(
                        Resources.frmEditExport_UpgradeExportNotAvailable);
                return;
            }

            var taskParams = new TaskDialogParameters
            {
                Title =
                    string.Format(
                        Resources.frmEditExport_UpgradeExportDialogTitle,
                        m_export.Bezeichnung),

                MainInstructions =
                    Resources.frmEditExport_UpgradeExportMainInstruction,

                Buttons =
                    Framework.Forms.TaskDialog.eTaskDialogButtons.OK |
                    Framework.Forms.TaskDialog.eTaskDialogButtons.Cancel,

                CommandButtons =
                    upgradeTargets.JoinToString("|", p => p.GetFullVersionedName())
            };
            var result =
                m_messageService.Value.ShowTaskDialog(taskParams);
            if (result.DialogResult == MessageServiceResult.Cancel)
                return;

            // The command button result is used directly as the index: with "A|B", a result of 1
            // selects B.
            var upgradeTarget =
                upgradeTargets[result.CommandButtonResult];

            // change and save export
            m_export.ExportClass = upgradeTarget.Id;
            // On a failed save the old ExportClass is restored, and m_provider and the tabs stay
            // as they were.
            if (!SaveExport())
            {
                m_export.RejectChanges();
            }
            else
            {
                // refresh settings
                m_provider = upgradeTarget;

                // Tabs are rebuilt because the new provider may declare a different page set.
                // m_pages is cleared as well, so only pages from the new provider are called in
                // OnBeforeSaving.
                tcExportSettings.TabPages.Clear();
                m_pages.Clear();
                // The caption now shows the new provider's versioned name.
                SetupFormCaption();
                SetupPages();
                InitializeCurrentPage();
            }
        }

        private void OnBeforeSaving()
        {
            // Every loaded page is called here, whether or not its tab has been shown.
            foreach (var page in m_pages)
            {
                page.OnBeforeSaving();
            }
        }

        private void frmEditExport_Load(object sender, EventArgs e)
        {
            if (DesignUtilities.InDesignMode)
                return;

            // The pages must exist before InitializeCurrentPage can give the profile to the
            // selected one.
            SetupFormCaption();
            SetupPages();
            InitializeCurrentPage();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This discards only unsaved edits. Renames and upgrades were already saved and stay.
            m_export.RejectChanges();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!SaveExport())
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void tcExportSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeCurrentPage();
        }

        private void btnTools_Click(object sender, EventArgs e)
        {
            // The menu opens just below the button's lower-left corner.
            this.contextMenuStrip.Show(this.btnTools, new Point(0, this.btnTools.Height));
        }

        private void tsmiRenameExport_Click(object sender, EventArgs e)
        {
            RenameExport();
        }

        private void tsmiUpgradeExport_Click(object sender, EventArgs e)
        {
            // Pending page edits are saved before the upgrade changes ExportClass and rebuilds the
            // pages. If that save fails, no upgrade is offered.
            if (!SaveExport())
                return;

            UpgradeExport();
        }
    }
}
