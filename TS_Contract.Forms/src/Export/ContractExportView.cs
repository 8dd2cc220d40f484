/*
 * Lists contract export definitions that are stored as global settings, one key per definition
 * name in the "ContractExportDefinition" section. LoadSettings first copies definitions from an
 * older ContractExportSettings object into that section and deletes the old entry, then loads each
 * key into m_definitions, which backs the lookup. Buttons on the lookup create, edit or remove
 * definitions, and each change is written to the store at once, so SaveSettings has nothing to do.
 * The test button runs an export of the selected definition through the lazily resolved contract
 * service.
 */
#region

using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.Contract.Forms.Properties;
using Jalbeno.Contract.Export;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Annotations;

#endregion

namespace Jalbeno.Contract.Forms.Export
{
    [UsedImplicitly]
    public partial class ContractExportView : UserControl, IOptionsPage
    {
        /// <summary>
        /// The lookup's data source; the same list instance is kept, and additions and removals are
        /// mirrored in the settings store by the handlers below.
        /// </summary>
        private readonly List<ContractExportDefinition> m_definitions;
        private readonly ISettingsService m_settingsService;
        private readonly IMessageService m_messageService;
        private readonly Lazy<IContractService> m_contractService;
        public ContractExportView(ISettingsService settingsService, Lazy<IContractService> contractService, IMessageService messageService)
        {
            m_settingsService = settingsService;
            m_contractService = contractService;
            m_messageService = messageService;

            InitializeComponent();

            this.cboExportDefinitions.Properties.Buttons.
                    Add(EditorButtonTools.CreateNewButton(ButtonKind.New));
            this.cboExportDefinitions.Properties.Buttons.
                    Add(EditorButtonTools.CreateNewButton(ButtonKind.Properties));
            this.cboExportDefinitions.Properties.Buttons.
                    Add(EditorButtonTools.CreateNewButton(ButtonKind.Remove));
            this.cboExportDefinitions.ButtonClick += this.CBOExportDefinitionsOnButtonClick;

            cboExportDefinitions.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboExportDefinitions.Properties.DisplayMember = "Name";
            // No ValueMember is set, so EditValue holds the ContractExportDefinition object
            // itself, which CurrentDefinition depends on.
            cboExportDefinitions.Properties.ShowHeader = false;

            m_definitions = new List<ContractExportDefinition>();
        }

        private void CBOExportDefinitionsOnButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs buttonPressedEventArgs)
        {
            // Buttons whose Tag is not a ButtonKind, such as the designer's dropdown button, are
            // ignored.
            if (!(buttonPressedEventArgs.Button.Tag is ButtonKind)) return;
            ButtonKind g = (ButtonKind)buttonPressedEventArgs.Button.Tag;

            switch (g)
            {
                // Removes the definition from the list and from the store, then clears the
                // selection so no removed object stays selected.
                case ButtonKind.Remove:
                    ContractExportDefinition profile = CurrentDefinition;
                    if (profile == null) return;
                    m_definitions.Remove(profile);
                    DeleteDefinition(profile);
                    this.cboExportDefinitions.EditValue = null;
                    break;
                case ButtonKind.New:
                    this.CreateNewExportDefinition();
                    break;
                case ButtonKind.Properties:
                    var profile2 = CurrentDefinition;
                    if (profile2 == null) return;
                    // The definition is saved after the dialog closes, whatever the dialog's
                    // result.
                    ShowDefinition(profile2);
                    SaveDefinition(profile2);
                    break;
            }
        }

        private void DeleteDefinition(ContractExportDefinition def)
        {
            // The definition's Name is its key in the section, so each stored definition needs a
            // distinct name.
            ts_DataSetting_C.DeleteSetting("ContractExportDefinition", def.Name);
        }

        private void SaveDefinition(ContractExportDefinition def)
        {
            ts_DataSetting_C.SetGlobalSetting("ContractExportDefinition", def.Name, def);
        }

        private ContractExportDefinition LoadDefinition(string key)
        {
            return ts_DataSetting_C.GetGlobalSetting<ContractExportDefinition>("ContractExportDefinition", key);
        }

        /// <summary>
        /// The new definition is saved before the edit dialog opens, so it is stored even if that
        /// dialog is cancelled, and saved again afterwards to keep the edits.
        /// </summary>
        private void CreateNewExportDefinition()
        {
            var dialog = Dependency.Resolve<CreateExportProfileDialog>();
            var dialogController = Dependency.Resolve<CreateContractExportProfileDialogController>();
            dialog.DialogController = dialogController;
            if (DialogResult.OK != dialog.ShowDialog()) return;

            // Check whether a definition with the same name already exists
            if (this.m_definitions.Any(d => string.Equals(d.Name, dialog.ProfileName, StringComparison.OrdinalIgnoreCase)))
            {
                this.m_messageService.ShowError(string.Format(Resources.ContractExportView_CreateNewExportDefinition_NameAlreadyInUse, dialog.ProfileName));
                return;
            }

            // ContractExportId comes from the provider chosen in the create dialog.
            var definition = new ContractExportDefinition { Name = dialog.ProfileName, ContractExportId = dialog.Provider.Id };
            SaveDefinition(definition);
            m_definitions.Add(definition);

            ShowDefinition(definition);
            SaveDefinition(definition);
        }

        private ContractExportDefinition CurrentDefinition
        {
            get { return this.cboExportDefinitions.EditValue as ContractExportDefinition; }
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK; the callers here do not use the result.
        /// </summary>
        private static bool ShowDefinition(ContractExportDefinition def)
        {
            var form = new EditExportProfileDialog(def);
            var _DialogController = Dependency.Resolve<EditContractExportProfileController>();
            form.DialogController = _DialogController;

            return form.ShowDialog() == DialogResult.OK;
        }

        #region IOptionsPage Members

        public int OrderIndex
        {
            get { return 150; }
        }

        public string PageCaption
        {
            get { return Resources.ContractExportView_PageCaption; }
        }

        public object OptionsControl
        {
            get { return this; }
        }

        /// <summary>
        /// Nothing to do: create, edit and remove each write to the store immediately.
        /// </summary>
        public void SaveSettings()
        {
        }

        public void LoadSettings()
        {
            // Check for settings from previous versions
            ContractExportSettings exportSettings = this.m_settingsService.GetGlobalSetting<ContractExportSettings>();
            // Migration of definitions kept in the older settings object; deleting that entry
            // afterwards means later loads find nothing to copy.
            if (exportSettings != null)
            {
                foreach (var definition in exportSettings.Definitions)
                    this.SaveDefinition(definition);
                ts_DataSetting_C.DeleteSetting("Settings", "ContractExportSettings");
            }

            var keys = ts_DataSetting_C.GetKeysOfSection("ContractExportDefinition");
            foreach (var key in keys)
            {
                var definition = this.LoadDefinition(key);
                // Keys whose definition cannot be read come back as null and are skipped.
                if (definition != null)
                    m_definitions.Add(definition);
            }

            cboExportDefinitions.Properties.DataSource = this.m_definitions;
            cboExportDefinitions.SelectFirstItem();
        }

        public bool IsUserSetting
        {
            get { return false; }
        }

        public string Category
        {
            get { return Resources.ContractExportView_Category; }
        }
        #endregion

        /// <summary>
        /// With nothing selected, CurrentDefinition is null and that null is passed on; any
        /// exception from the export is shown in a message instead of leaving the click handler.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            var definition = this.CurrentDefinition;
            try
            {
                m_contractService.Value.Export(definition, true);
            }
            catch (Exception ex)
            {
                m_messageService.ShowError(ex);
            }
        }
    }
}
