/*
 * Check boxes, a source list, two optional date ranges and a checked list of activity types are
 * combined into a HistoryViewSettings. The IHistoryService uses those settings to load the
 * entries. RefreshData replaces m_entries and rebuilds the grid in the same order, so a row's
 * index is also its entry's index in m_entries; both acknowledge buttons rely on that and reload
 * afterwards. The constructor loads once. After that the grid changes only through the refresh or
 * acknowledge buttons, not when a setting is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.History;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Dispo.Forms.History
{
    /// <summary>
    /// The change history of the activities (Tools > History), as the start page's history page shows it: its
    /// settings (the kinds of change, source page, activity and change periods, activity types), the entries
    /// the history service loads for them, and the acknowledging of the selected or of all entries.
    /// </summary>
    [ViewInfo(Name = "History", Id = "jalbeno.dispo.historyview")]
    public class HistoryView : ViewBase
    {
        #region fields

        /// <summary>
        /// Loads the entries for a settings object and acknowledges single entries for the current
        /// user.
        /// </summary>
        private readonly IHistoryService m_historyService;

        /// <summary>
        /// the entries of the grid's rows
        /// </summary>
        private List<IHistoryEntry> m_entries = new List<IHistoryEntry>();

        private CheckBox chkChanged;
        private CheckBox chkNew;
        private CheckBox chkOld;
        private CheckBox chkOwn;
        private CheckBox chkIrrelevant;
        private CheckBox chkDeleted;
        private ComboBox cboSource;
        private DateTimePicker dtpActivityStart;
        private DateTimePicker dtpActivityEnd;
        private DateTimePicker dtpChangeStart;
        private DateTimePicker dtpChangeEnd;
        private CheckedListBox clbActivityTypes;
        private Button btnRefresh;
        private Button btnAcknowledgeSelected;
        private Button btnAcknowledgeAll;
        private DataGridView dgvEntries;

        #endregion

        #region constructor / deconstructor

        public HistoryView(IHistoryService historyService)
        {
            m_historyService = historyService;
            Caption = "History";

            var settings = new Panel { Name = "pnlSettings", Dock = DockStyle.Top, Height = 150 };
            // New, changed and deleted entries are shown by default, as on the start page.
            chkChanged = new CheckBox { Name = "chkChanged", Text = "Geändert", Left = 8, Top = 4, Checked = true, AutoSize = true };
            chkNew = new CheckBox { Name = "chkNew", Text = "Neu", Left = 8, Top = 24, Checked = true, AutoSize = true };
            chkDeleted = new CheckBox { Name = "chkDeleted", Text = "Gelöscht", Left = 8, Top = 44, Checked = true, AutoSize = true };
            chkOld = new CheckBox { Name = "chkOld", Text = "Bestätigte", Left = 8, Top = 64, AutoSize = true };
            chkOwn = new CheckBox { Name = "chkOwn", Text = "Eigene", Left = 8, Top = 84, AutoSize = true };
            chkIrrelevant = new CheckBox { Name = "chkIrrelevant", Text = "Irrelevante", Left = 8, Top = 104, AutoSize = true };

            var lblSource = new Label { Name = "lblSource", Text = "Quelle", Left = 140, Top = 8, AutoSize = true };
            cboSource = new ComboBox { Name = "cboSource", DropDownStyle = ComboBoxStyle.DropDownList, Left = 260, Top = 4, Width = 160 };
            // The empty entry stands for every source.
            cboSource.Items.Add(string.Empty);
            // The enum values are added boxed as eTab. GetHistoryViewSettings turns them back into
            // the source with "as eTab?", while the empty string at index 0 gives null there.
            foreach (ts_dataLogConfirmation.eTab tab in Enum.GetValues(typeof(ts_dataLogConfirmation.eTab)))
                cboSource.Items.Add(tab);
            // Index 0 is the empty entry, so at first no source filter applies.
            cboSource.SelectedIndex = 0;

            var lblActivityPeriod = new Label { Name = "lblActivityPeriod", Text = "Termine von / bis", Left = 140, Top = 38, AutoSize = true };
            // With ShowCheckBox and Checked set to false the bound starts unset.
            // GetHistoryViewSettings passes null for every picker the user has not ticked.
            dtpActivityStart = new DateTimePicker { Name = "dtpActivityStart", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Left = 260, Top = 34, Width = 130 };
            dtpActivityEnd = new DateTimePicker { Name = "dtpActivityEnd", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Left = 396, Top = 34, Width = 130 };
            var lblChangePeriod = new Label { Name = "lblChangePeriod", Text = "Änderungen von / bis", Left = 140, Top = 68, AutoSize = true };
            dtpChangeStart = new DateTimePicker { Name = "dtpChangeStart", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Left = 260, Top = 64, Width = 130 };
            dtpChangeEnd = new DateTimePicker { Name = "dtpChangeEnd", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Left = 396, Top = 64, Width = 130 };

            var lblActivityTypes = new Label { Name = "lblActivityTypes", Text = "Terminarten", Left = 540, Top = 8, AutoSize = true };
            clbActivityTypes = new CheckedListBox { Name = "clbActivityTypes", Left = 640, Top = 4, Width = 200, Height = 110, CheckOnClick = true, IntegralHeight = false };
            // Only the type names are added, so the settings carry activity types by name.
            foreach (ts_DataAuffTyp type in new ts_DataAuffTyp_C(ts_evt.aktConnection))
                clbActivityTypes.Items.Add(type.Name);

            btnRefresh = new Button { Name = "btnRefresh", Text = "Aktualisieren", Left = 140, Top = 98, Width = 120 };
            // Changing a setting does not reload; this button and the acknowledge buttons do.
            btnRefresh.Click += (sender, e) => RefreshData();
            btnAcknowledgeSelected = new Button { Name = "btnAcknowledgeSelected", Text = "Ausgewählte bestätigen", Left = 268, Top = 98, Width = 150 };
            btnAcknowledgeSelected.Click += btnAcknowledgeSelected_Click;
            btnAcknowledgeAll = new Button { Name = "btnAcknowledgeAll", Text = "Alle bestätigen", Left = 426, Top = 98, Width = 110 };
            btnAcknowledgeAll.Click += btnAcknowledgeAll_Click;

            settings.Controls.AddRange(new Control[]
            {
                chkChanged, chkNew, chkDeleted, chkOld, chkOwn, chkIrrelevant, lblSource, cboSource, lblActivityPeriod, dtpActivityStart, dtpActivityEnd,
                lblChangePeriod, dtpChangeStart, dtpChangeEnd, lblActivityTypes, clbActivityTypes, btnRefresh, btnAcknowledgeSelected, btnAcknowledgeAll
            });

            dgvEntries = new DataGridView
            {
                Name = "dgvEntries", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            dgvEntries.Columns.Add(new DataGridViewTextBoxColumn { Name = "Date", HeaderText = "Termin", Width = 130 });
            dgvEntries.Columns.Add(new DataGridViewTextBoxColumn { Name = "Change", HeaderText = "Änderung", Width = 90 });
            dgvEntries.Columns.Add(new DataGridViewTextBoxColumn { Name = "Source", HeaderText = "Quelle", Width = 110 });
            dgvEntries.Columns.Add(new DataGridViewTextBoxColumn { Name = "Description", HeaderText = "Beschreibung", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            // Fill is added before Top so the settings panel is docked first and the grid takes
            // the remaining space.
            Controls.Add(dgvEntries);
            Controls.Add(settings);
            Size = new System.Drawing.Size(900, 600);

            // The first load uses the defaults: changed, new and deleted entries, every source, no
            // periods and every activity type.
            RefreshData();
        }

        #endregion

        /// <summary>The history settings the controls give; no checked activity type stands for every type.</summary>
        private HistoryViewSettings GetHistoryViewSettings()
        {
            // The checked items are the name strings added in the constructor, so the cast to
            // string holds.
            List<string> activityTypes = clbActivityTypes.CheckedItems.Cast<string>().ToList();
            // Each chosen date is cut to its day by .Date; for example, a picker showing 14:35 on
            // a day gives 00:00 of that day.
            return new HistoryViewSettings
            {
                ShowChanged = chkChanged.Checked,
                ShowNew = chkNew.Checked,
                ShowOld = chkOld.Checked,
                ShowOwn = chkOwn.Checked,
                ShowIrrelevant = chkIrrelevant.Checked,
                ShowDeleted = chkDeleted.Checked,
                Source = cboSource.SelectedItem as ts_dataLogConfirmation.eTab?,
                ActivityPeriodStart = dtpActivityStart.Checked ? dtpActivityStart.Value.Date : (DateTime?)null,
                ActivityPeriodEnd = dtpActivityEnd.Checked ? dtpActivityEnd.Value.Date : (DateTime?)null,
                ChangePeriodStart = dtpChangeStart.Checked ? dtpChangeStart.Value.Date : (DateTime?)null,
                ChangePeriodEnd = dtpChangeEnd.Checked ? dtpChangeEnd.Value.Date : (DateTime?)null,
                ActivityTypes = activityTypes.Count == 0 ? null : activityTypes
            };
        }

        /// <summary>Loads the entries the settings select.</summary>
        public void RefreshData()
        {
            // ToList fixes the loaded entries as an indexable list before the grid is rebuilt from
            // it.
            m_entries = m_historyService.LoadHistoryEntries(GetHistoryViewSettings()).ToList();
            dgvEntries.Rows.Clear();
            foreach (IHistoryEntry entry in m_entries)
            {
                // Only ts_DataActivityHistory entries have a date and change type. For any other
                // entry those two cells stay empty, while source and description are always
                // filled.
                var activityEntry = entry as ts_DataActivityHistory;
                dgvEntries.Rows.Add(activityEntry == null ? string.Empty : activityEntry.Datum.ToString("g"),
                                    activityEntry == null ? string.Empty : activityEntry.ChangeType.ToString(),
                                    entry.Tab.ToString(),
                                    entry.Description);
            }
        }

        private void btnAcknowledgeSelected_Click(object sender, EventArgs e)
        {
            // Each selected row's index picks its entry from m_entries, which RefreshData filled
            // in row order.
            foreach (DataGridViewRow row in dgvEntries.SelectedRows)
                m_historyService.AcknowledgeChangesForCurrentUser(m_entries[row.Index]);
            // The reload makes the grid match the acknowledged state and keeps m_entries aligned
            // with the new rows.
            RefreshData();
        }

        private void btnAcknowledgeAll_Click(object sender, EventArgs e)
        {
            // Acknowledges every loaded entry, that is, those matching the current settings, not
            // every entry in the history.
            foreach (IHistoryEntry entry in m_entries)
                m_historyService.AcknowledgeChangesForCurrentUser(entry);
            RefreshData();
        }
    }
}
