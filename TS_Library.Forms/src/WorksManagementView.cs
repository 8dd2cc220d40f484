/*
 * Shows work versions in an editable grid that is filled by searching. The constructor stores the
 * command and settings services, builds the designer controls, and then configures the grid unless
 * it is running in the designer. Each search click reads the filter from the search panel, runs
 * the query, and rebinds the grid. The column layout is read from user settings during setup and
 * written back under the same key when the view closes. The grid's header strip gets a "new"
 * button that runs the create-work command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Library.Forms.Properties;
using Jalbeno.Library.Works;

namespace Jalbeno.Library.Forms.Works
{
    public partial class WorksManagementView : ViewBase
    {
        readonly ICommandService m_commandService;
        readonly ISettingsService m_settingsService;

        public WorksManagementView(ICommandService commandService, ISettingsService settingsService)
        {
            m_commandService = commandService;
            m_settingsService = settingsService;

            InitializeComponent();

            // Returning early in the designer keeps grid setup from running there, because setup
            // queries permissions, user settings and the command service.
            if (DesignUtilities.InDesignMode) { return; }

            InitializeGrid();
        }

        void InitializeGrid()
        {
            // Editing is allowed only when the permission ranks above Read. The same value is
            // applied to the grid again after the column settings are loaded.
            bool allowWrite = (ts_DataWork_C.GetPermission() > SQLRight.Read);

            // These settings replace the designer values, where deleting was on and smart save was
            // off. Rows cannot be added or deleted, so the grid holds only search results.
            dcgWorkVersions.EnableSmartSave = true;
            dcgWorkVersions.EnableDefaultCancelDialog = true;
            dcgWorkVersions.AllowAddNew = false;
            dcgWorkVersions.AllowDelete = false;
            dcgWorkVersions.AllowEditing = allowWrite;

            //--- Spalten hinzufügen

            dcgWorkVersions.Columns.Add(new LinkGridColumn(
                "##OpenDetails##",
                String.Empty, typeof(string), -1,
                o => ShowDetails(((WorkVersionModel)o).WorkVersion),
                Resources.WorksManagementView_OpenDetailsLinkText));

            // Columns added with Visible = false start out hidden before the saved column settings
            // are applied.
            dcgWorkVersions.Columns.Add(new GridColumn("WorkTitle", Resources.WorksManagementView_TitleColumnCaption, typeof(string)));
            dcgWorkVersions.Columns.Add(new GridColumn("WorkOriginalTitle", Resources.WorksManagementView_OriginaltitelColumnCaption, typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("WorkSubTitle", Resources.WorksManagementView_SubTitleColumnCaption, typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("WorkTonality", Resources.WorksManagementView_TonalityColumnCaption, typeof(string)));
            dcgWorkVersions.Columns.Add(new GridColumn("WorkAuthor", Resources.WorksManagementView_AuthorColumnCaption, typeof(string)));
            // The genre column cannot be edited even when the user has write permission.
            dcgWorkVersions.Columns.Add(new GridColumn("WorkGenre", Resources.WorksManagementView_GenreColumnCaption, typeof(ts_DataTyp)) { AllowEditing = false, Visible = false });

            dcgWorkVersions.Columns.Add(new GridColumn("Version", Resources.WorksManagementView_VersionColumnCaption, typeof(string)));
            dcgWorkVersions.Columns.Add(new GridColumn("Publisher", Resources.WorksManagementView_PublisherColumnCaption, typeof(ts_DataPersonal)));
            dcgWorkVersions.Columns.Add(new GridColumn("CatalogNumber", Resources.WorksManagementView_CatalogNumberColumnCaption, typeof(string)));
            dcgWorkVersions.Columns.Add(new GridColumn("SetNumber", Resources.WorksManagementView_SetNumberColumnCaption, typeof(string)));
            dcgWorkVersions.Columns.Add(new GridColumn("OrderNumber", Resources.WorksManagementView_OrderNumberColumnCaption, typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("ISMN", "ISMN", typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("OpusNumber", Resources.WorksManagementView_OpusNumberColumnCaption, typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("LanguageCodes", Resources.WorksManagementView_LanguageColumnCaption, typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("PurchaseNote", Resources.WorksManagementView_PurchaseNoteColumnCaption, typeof(string)) { Visible = false });
            dcgWorkVersions.Columns.Add(new GridColumn("Note", Resources.WorksManagementView_NoteColumnCaption, typeof(string)) { Visible = false });

            //--- Spaltenkonfiguration laden
            List<FlexGridColumnSettings> columnSettings = m_settingsService.GetUserSetting<List<FlexGridColumnSettings>>(WorksManagementViewColumnsSettingsInfo, false);
            // The settings are read under the same section and key that
            // WorksManagementView_ViewClosing writes to, so a user's column layout carries over to
            // the next time the view opens.
            dcgWorkVersions.ApplyColumnSettings(columnSettings);

            dcgWorkVersions.AddDefaultHeaderContextMenu();

            //--- Toolstripbutton mit DropDown-Menü einbauen
            dcgWorkVersions.AllowEditing = allowWrite;
            dcgWorkVersions.HeaderStrip.Visible = true;

            // Clicking the main part of the split button runs CreateNewWork with a null argument.
            // The drop-down item runs the same command with true. Both enabled states are checked
            // once here and are not updated afterwards.
            ToolStripSplitButton btnNew = new ToolStripSplitButton()
                { Text = Resources.WorksManagementView_NewButtonCaption, Image = ImageResources.Add, Enabled = m_commandService.CanExecuteCommand("jalbeno.library.CreateNewWork", null) };
            btnNew.ButtonClick += (sender, args) => m_commandService.ExecuteCommand("jalbeno.library.CreateNewWork", null);

            ToolStripMenuItem btnNewBasedOn = new ToolStripMenuItem()
                { Text = Resources.WorksManagementView_NewButtonBasedOnWorkCaption, Enabled = m_commandService.CanExecuteCommand("jalbeno.library.CreateNewWork", true) };
            btnNewBasedOn.Click += (sender, args) => m_commandService.ExecuteCommand("jalbeno.library.CreateNewWork", true);

            btnNew.DropDownItems.Add(btnNewBasedOn);

            // Items[0] is hidden before the insert, so the original first item is hidden, not the
            // new button, which then takes the first position.
            dcgWorkVersions.HeaderStrip.Items[0].Visible = false;
            dcgWorkVersions.HeaderStrip.Items.Insert(0, btnNew);
        }

        /// <summary>
        /// The link column calls this method with the WorkVersion of the clicked row's
        /// WorkVersionModel. The version is passed to the command under the "workversion" key.
        /// </summary>
        void ShowDetails(ts_DataWorkVersion workversion)
        {
            m_commandService.ExecuteCommand(
                "jalbeno.library.ShowWorkDetailsView",
                new Dictionary<string, object>
                {
                    { "workversion", workversion },
                });
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Each click runs a new query and replaces the whole data source, so earlier results
            // are dropped.
            WorkVersionFilter filter = workVersionSearchPanel1.Filter;

            //--- Suchen
            ts_DataWorkVersion_C result = new ts_DataWorkVersion_C(ts_evt.aktConnection, filter);

            // Every result is wrapped in a WorkVersionModel, and the SortableBindingList keeps
            // column sorting working on the bound rows. Columns are sized after binding so that
            // they fit the new data.
            dcgWorkVersions.DataSource = new SortableBindingList<WorkVersionModel>(result.Select(n => new WorkVersionModel(n)));
            dcgWorkVersions.AutoSizeColumns();
        }

        private void WorksManagementView_ViewClosing(object sender, CancelEventArgs e)
        {
            // The current column layout is saved every time the view closes. The close is never
            // cancelled here.
            List<FlexGridColumnSettings> colSettings = dcgWorkVersions.GetColumnSettings();
            m_settingsService.SetUserSetting(WorksManagementViewColumnsSettingsInfo, colSettings);
        }
    }
}
