/*
 * Three drop-down lists (season, production, count-down type) drive one read-only grid. The
 * constructor fills seasons and types, selects the standard type and loads productions, and only
 * then wires the change handlers, so filling the lists raises no reload of its own. A season
 * change reloads the production list, which refreshes the grid; a production or type change only
 * refreshes. RefreshData reads the steps once from the ICountDownManager and then, for each
 * activity of the production in start order, adds a shaded activity row followed by its indented
 * step rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.Perso.BedarfsPlan;

namespace Jalbeno.Dispo.Forms
{
    /// <summary>
    /// The count-down schedule (Dispo), read only: for the picked season, production and count-down type the
    /// production's activities, each followed by its count-down steps (the production's, and those planned for the
    /// activity's type) at their offsets from the activity and with their durations.
    /// </summary>
    [ViewInfo(Name = "Countdown", Id = "Jalbeno.Dispo.Forms.CountdownScheduleView")]
    public class CountdownScheduleView : ViewBase
    {
        #region fields

        /// <summary>
        /// Supplies the count-down steps for a production and a count-down type.
        /// </summary>
        private readonly ICountDownManager m_countDownManager;

        private ComboBox cboSeason;
        private ComboBox cboProduction;
        private ComboBox cboCountDownType;
        private DataGridView dgvSchedule;

        #endregion

        #region constructor / deconstructor

        public CountdownScheduleView(ICountDownManager countDownManager)
        {
            m_countDownManager = countDownManager;
            Caption = "Countdown";

            var top = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 32 };
            var lblSeason = new Label { Name = "lblSeason", Text = "Spielzeit", Left = 8, Top = 8, AutoSize = true };
            cboSeason = new ComboBox { Name = "cboSeason", DropDownStyle = ComboBoxStyle.DropDownList, Left = 72, Top = 4, Width = 160, DisplayMember = "Name" };
            var lblProduction = new Label { Name = "lblProduction", Text = "Produktion", Left = 244, Top = 8, AutoSize = true };
            cboProduction = new ComboBox { Name = "cboProduction", DropDownStyle = ComboBoxStyle.DropDownList, Left = 320, Top = 4, Width = 220, DisplayMember = "Originaltitel" };
            var lblCountDownType = new Label { Name = "lblCountDownType", Text = "Countdown", Left = 552, Top = 8, AutoSize = true };
            cboCountDownType = new ComboBox { Name = "cboCountDownType", DropDownStyle = ComboBoxStyle.DropDownList, Left = 628, Top = 4, Width = 160, DisplayMember = "Bezeichung" };
            top.Controls.AddRange(new Control[] { lblSeason, cboSeason, lblProduction, cboProduction, lblCountDownType, cboCountDownType });

            dgvSchedule = new DataGridView
            {
                Name = "dgvSchedule", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            dgvSchedule.Columns.Add(new DataGridViewTextBoxColumn { Name = "Start", HeaderText = "Beginn", Width = 130 });
            dgvSchedule.Columns.Add(new DataGridViewTextBoxColumn { Name = "End", HeaderText = "Ende", Width = 130 });
            dgvSchedule.Columns.Add(new DataGridViewTextBoxColumn { Name = "Type", HeaderText = "Art", Width = 180 });
            dgvSchedule.Columns.Add(new DataGridViewTextBoxColumn { Name = "Stage", HeaderText = "Bühne", Width = 150 });
            dgvSchedule.Columns.Add(new DataGridViewTextBoxColumn { Name = "Note", HeaderText = "Titel / Bemerkung", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            // The Fill grid is added before the Top panel because WinForms docks the last-added
            // control first, so the panel takes its strip and the grid fills the rest.
            Controls.Add(dgvSchedule);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 600);

            Productions.ProductionPages.FillSeasons(cboSeason);
            // Materialised so the same list serves as DataSource and can be searched for the
            // standard type.
            List<ts_DataCountDownArt> countDownTypes = ts_evt.BasicCache.GetData_C<ts_DataCountDownArt_C>(ts_BasicData.CountDownArt).ToList();
            cboCountDownType.DataSource = countDownTypes;
            ts_DataCountDownArt standard = ts_DataCountDownArt.Standard;
            // The match is by CountDownArtID rather than by reference, so a Standard instance that
            // is not the list's own object still selects the list entry. When there is no standard
            // type, null is assigned.
            cboCountDownType.SelectedItem = standard == null ? null : countDownTypes.FirstOrDefault(t => t.CountDownArtID == standard.CountDownArtID);
            LoadProductions();

            cboSeason.SelectedIndexChanged += (sender, e) => LoadProductions();
            cboProduction.SelectedIndexChanged += (sender, e) => RefreshData();
            cboCountDownType.SelectedIndexChanged += (sender, e) => RefreshData();
        }

        #endregion

        private void LoadProductions()
        {
            // With no season selected, ProductionsOf is given null.
            cboProduction.DataSource = Productions.ProductionPages.ProductionsOf(cboSeason.SelectedItem as ts_DataSpielzeit);
            // Called explicitly because inside the constructor the SelectedIndexChanged handlers
            // are not wired yet.
            RefreshData();
        }

        /// <summary>
        /// The production's activities in the season, each followed by its steps: a step starts its offset after the
        /// activity's start and lasts its duration; without a stage of its own it is on the activity's stage.
        /// </summary>
        public void RefreshData()
        {
            // Clearing first means a missing season or production leaves an empty grid rather than
            // the previous schedule.
            dgvSchedule.Rows.Clear();
            var season = cboSeason.SelectedItem as ts_DataSpielzeit;
            var production = cboProduction.SelectedItem as ts_DataStueck;
            var countDownType = cboCountDownType.SelectedItem as ts_DataCountDownArt;
            // Without a countdown type the steps of every type are shown.
            if (season == null || production == null)
                return;

            // Steps are fetched and materialised once per refresh, with their activity type, type
            // and stage projected alongside, so every activity filters the same list.
            var steps = m_countDownManager.GetCountDowns(production, countDownType)
                .Select(s => new { Step = s, ForActivityType = s.ForActivityType, Type = s.AuffTyp, Stage = s.Buehne }).ToList();
            // Activities between the season's start and end, restricted to the chosen production.
            var filter = new ActivityFilter(season.Start, season.Ende) { Production = production };
            foreach (ts_DataAuff activity in new ts_DataAuff_C(ts_evt.aktConnection, filter).OrderBy(a => a.Start))
            {
                int row = dgvSchedule.Rows.Add(activity.Start.ToString("g"), activity.End.ToString("g"),
                                               activity.AuffTyp == null ? string.Empty : activity.AuffTyp.Name,
                                               activity.Buehne == null ? string.Empty : activity.Buehne.Name,
                                               activity.Titel);
                // Only activity rows are shaded; step rows keep the grid's default colour, which
                // sets them apart from their activity.
                dgvSchedule.Rows[row].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
                // A step without ForActivityType applies to every activity; otherwise it applies
                // only where its AuffTNr equals the activity's.
                foreach (var step in steps.Where(s => s.ForActivityType == null || s.ForActivityType.AuffTNr == activity.AuffTNr))
                {
                    // For example, an activity at 19:30 with an offset of -90 and a duration of 60
                    // gives a step from 18:00 to 19:00.
                    DateTime start = activity.Start.AddMinutes(step.Step.BeginnOffsetMinutes);
                    ts_DataBuehne stage = step.Stage ?? activity.Buehne;
                    // The three leading spaces indent the step under its activity. A performance
                    // step, or a step without a type of its own, shows the activity's type name in
                    // the type column.
                    dgvSchedule.Rows.Add("   " + start.ToString("g"), start.AddMinutes(step.Step.DurationMinutes).ToString("g"),
                                         step.Step.IsPerformance || step.Type == null ? (activity.AuffTyp == null ? string.Empty : activity.AuffTyp.Name) : step.Type.Name,
                                         stage == null ? string.Empty : stage.Name,
                                         step.Step.Bemerkung);
                }
            }
        }
    }
}
