/*
 * Loads the export's filter fields into a stage tree and a state picker, then writes the user's
 * choices back as filter fields when the dialog saves. Assigning Setting reads the export's filter
 * container and its two named fields, and each field sets its checkbox and control. OnBeforeSaving
 * is the reverse path: it creates the container on first use, saves or deletes each field, and
 * deletes the whole container when both checkboxes are cleared. m_filterContainer, m_stageFilter
 * and m_stateFilter are shared by both paths, so loading must happen before saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Controls.Filter;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Export.Forms
{
    public partial class ctrlFilterSettings : UserControl, IExportSettingsPage
    {
        /// <summary>
        /// Container name written into each saved field so it belongs to the activity filter.
        /// </summary>
        private const string ActivityFilterContainerName = "ts_DataAuff";
        private const string StageFilterFieldName = "zr.zrNr";
        private const string StateFilterFieldName = "Aufführg.Status";

        /// <summary>
        /// Export being edited; null until Setting is assigned, and OnBeforeSaving does nothing
        /// while it is null.
        /// </summary>
        private ts_DataPlanExport m_export;

        /// <summary>
        /// Filter container taken from m_export.Filter; null means the export has no filter yet.
        /// </summary>
        private ts_DataVerteiler m_filterContainer;

        private ts_DataVerteilerFeld m_stageFilter;
        private ts_DataVerteilerFeld m_stateFilter;

        public ctrlFilterSettings()
        {
            InitializeComponent();

            // Overrides the designer's IncludeJokerStage = false after InitializeComponent has
            // run.
            stageFilter.IncludeJokerStage = true;
            stageFilter.SelectionType =
                TreeViewSelectionType.RestrictedCheckboxes;

            // Binding for enabled states
            stageFilter.DataBindings.Add("Enabled", chkUseStageFilter, "Checked");
            // Each filter control is enabled only while its checkbox is ticked, so setting Checked
            // in the Update methods also enables or disables the control.
            activityStateFilter.DataBindings.Add("Enabled", chkUseStateFilter, "Checked");
        }

        public ts_DataPlanExport Setting
        {
            get { return m_export; }
            set
            {
                // Assigning the same export again does not reload the fields, so edits in the
                // controls stay as they are.
                if (m_export == value)
                {
                    return;
                }

                m_export = value;
                UpdateFilter();
            }
        }

        private void UpdateFilter()
        {
            // Field references are reset first, so a container without these fields leaves both
            // filters unused.
            m_filterContainer = m_export.Filter;
            m_stageFilter = null;
            m_stateFilter = null;
            if (m_filterContainer != null)
            {
                m_stageFilter = m_filterContainer.getVerteilerFeld(StageFilterFieldName);
                m_stateFilter = m_filterContainer.getVerteilerFeld(StateFilterFieldName);
            }

            UpdateStageFilter();
            UpdateStateFilter();
        }

        private void UpdateStateFilter()
        {
            var activeStates = new List<ts_AuffStatus>();

            // A missing or still-new field counts as no filter, so the checkbox is cleared and no
            // states are checked.
            if (m_stateFilter == null || m_stateFilter.IsNew)
            {
                chkUseStateFilter.Checked = false;
            }
            else
            {
                chkUseStateFilter.Checked = true;

                string value = m_stateFilter.TextBoxValue;
                if (!string.IsNullOrEmpty(value))
                {
                    // Each comma-separated token is parsed as a state. A token that fails to parse
                    // is skipped, so for "1,x" only the value from "1" is kept.
                    foreach (string v in value.Split(','))
                    {
                        try
                        {
                            var val = (ts_AuffStatus) Enum.Parse(typeof (ts_AuffStatus), v);
                            activeStates.Add(val);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Runs in both branches, so an unused filter leaves the state control with an empty
            // selection.
            activityStateFilter.CheckedStates = activeStates;
        }

        private void UpdateStageFilter()
        {
            var activeStages = new List<string>();

            if (m_stageFilter == null || m_stageFilter.IsNew)
            {
                chkUseStageFilter.Checked = false;
            }
            else
            {
                chkUseStageFilter.Checked = true;

                // An empty value keeps the checkbox ticked but selects no stages.
                string value = m_stageFilter.TextBoxValue;
                if (!string.IsNullOrEmpty(value))
                {
                    string[] stageNumbers = value.Split(',');
                    // Stored numbers become tree node names, so "3,7" turns into the nodes
                    // "stage3" and "stage7".
                    activeStages =
                        stageNumbers.Select(s => "stage" + s).ToList();
                }
            }

            stageFilter.ActiveNodeNames = activeStages;
        }

        #region IExportSettingsPage Members

        public string Caption
        {
            get { return Resources.ctrlFilterSettings_Caption; }
        }

        public UserControl PageControl
        {
            get { return this; }
        }

        public void OnBeforeClosing(CancelEventArgs args)
        {
        }

        public void OnBeforeSaving()
        {
            if (m_export == null)
            {
                return;
            }

            // With both filters off, the whole container is deleted and detached from the export,
            // and all cached references are cleared.
            if (!chkUseStageFilter.Checked && !chkUseStateFilter.Checked)
            {
                if (m_filterContainer != null)
                {
                    m_filterContainer.Delete();
                    m_export.Filter = null;
                    m_filterContainer = null;
                    m_stageFilter = null;
                    m_stateFilter = null;
                }

                return;
            }

            // The container is created only when at least one filter is on.
            if (m_filterContainer == null)
            {
                var newFilterContainer = new ts_DataVerteiler_C(ts_evt.aktConnection).GetNew();
                newFilterContainer.Verteilername = "export";
                newFilterContainer.SQL = "frmExport";
                // Save it to get an Nr.
                string msg;
                newFilterContainer.Save(out msg);
                m_export.Filter = newFilterContainer;
                m_filterContainer = newFilterContainer;
            }

            if (chkUseStageFilter.Checked)
            {
                // A field that was not loaded is fetched from the container by its name before its
                // values are filled in.
                if (m_stageFilter == null)
                    m_stageFilter = m_filterContainer.getVerteilerFeld(StageFilterFieldName);

                m_stageFilter.ControlContainerName = ActivityFilterContainerName;
                // Stage numbers are stored comma-separated, the same form UpdateStageFilter splits
                // when loading.
                m_stageFilter.TextBoxValue =
                    stageFilter.Stages.JoinToString(",", s => s.Nr.ToString(), JoinToStringOptions.All);
                string m;
                m_stageFilter.Save(out m);
            }
            else if (m_stageFilter != null)
            {
                // An existing field whose checkbox is off is deleted while the container is kept.
                m_stageFilter.Delete();
            }

            if (chkUseStateFilter.Checked)
            {

                if (m_stateFilter == null)
                    m_stateFilter = m_filterContainer.getVerteilerFeld(StateFilterFieldName);

                m_stateFilter.ControlContainerName = ActivityFilterContainerName;
                // Each checked state is stored as its GetVal() value, comma-separated.
                m_stateFilter.TextBoxValue =
                    activityStateFilter.CheckedStates.JoinToString(",", s => s.GetVal().ToString(), JoinToStringOptions.All);
                string m;
                m_stateFilter.Save(out m);
            }
            else if (m_stateFilter != null)
            {
                m_stateFilter.Delete();
            }
        }

        public void RequestRefresh()
        {
        }

        #endregion
    }
}
