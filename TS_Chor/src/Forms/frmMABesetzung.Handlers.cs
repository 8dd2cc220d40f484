/*
 * Handles the events of a department's cast grid view. Keys pressed on the grid `fg` set casts,
 * delete statuses, refresh the view or toggle a status for the selected row, and most toolbar and
 * menu clicks simply call RefreshData. Owner drawing paints cells made of several differently
 * styled text pieces, and adds separator lines between work areas and between days. The handlers
 * share the view's fields: `m_manager`, `m_settings`, `m_viewSetting` and the period mode in
 * `m_productionOrWeeksValue`. Closing the view writes user settings and per-department settings
 * before the base class closes it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.XtraEditors;
using Jalbeno.Chor.CastByCollective;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Forms;
using Exception = System.Exception;

namespace Jalbeno.Chor.Forms
{
    public partial class frmMABesetzung : Jalbeno.Core.Forms.Regions.ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Reads one key press on the grid. Delete clears all statuses, F5 reloads, x or a number
        /// sets a cast, and any other key is looked up as a status code.
        /// </summary>
        void fg_KeyDown(object sender, KeyEventArgs e)
        {
            // Without a department there is no cast view setting and no manager to act on.
            if (this.Department == null)
            {
                return;
            }
            // The key is turned into display text so it can be compared with "x" and with status
            // codes. A key pressed with a modifier produces longer text and matches none of the
            // single-letter checks.
            var key = new KeysConverter().ConvertToString(e.KeyData);

            // Starts at 1 because "x" short-circuits before int.TryParse, which keeps the factor
            // null. For example, "x" or "1" gives a null factor, while "3" gives a factor of 3.0.
            int number = 1;
            if(e.KeyCode == Keys.Delete)
            {
                // Alle Stati löschen
                this.DeleteAll(null, null);
            }
            else if(e.KeyCode == Keys.F5)
            {
                this.RefreshData();
            }
            else if(key == "x" || key == "X" || int.TryParse(key, out number))
            {
                // Cast einsetzen
                double? factor = number == 1 ? null: (double?) number;
                // The factor computed above is passed on, so a number key other than 1 sets a cast
                // with that number as its factor.
                this.Cast(0, factor, false);
            }
            else
            {
                // send hot key to shift daten
                if(this.fg.Row == this.fg.RowSel)
                {
                    // Status hotkeys apply only when exactly one row is selected. Only types whose
                    // StatusArt is below SPACER are matched, and their StatusCode is compared with
                    // the key text through EqualsIC.
                    var statusArt = ts_evt.BasicCache.GetData_C<ts_DataStatusTyp_C>(ts_BasicData.StatusTyp);
                    var type =
                        statusArt.FirstOrDefault(n => n.StatusArt < eStatusArt.SPACER &&
                                                      n.StatusCode.EqualsIC(key));
                    if (type != null)
                    {
                        // Akt. Tag getoggelt
                        this.AddStatus(type);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the general settings first. It then copies the current period mode into
        /// `m_settings` before saving the department settings, so the chosen mode is stored with
        /// them.
        /// </summary>
        public override bool CloseView(bool force)
        {
            this.SaveSettings();
            if (m_settings != null)
            {
                m_settings.Selector = m_productionOrWeeksValue;
            }
            this.SaveCurrentDepartmentSettings();
            return base.CloseView(force);
        }

        /// <summary>
        /// Stores each value under the form's name and the control's name: the department id, the
        /// picker date and both filter check states. The department id is skipped when no
        /// department is selected.
        /// </summary>
        private void SaveSettings()
        {
            var department = this.Department;
            if (department != null)
            {
                ts_DataSetting_C.SetUserSetting(this.Name, this.tsActionsDivision.Name, department.DienstplanArtenID);
            }
            ts_DataSetting_C.SetUserSetting(this.Name, this.kwMonthPicker1.Name, this.kwMonthPicker1.Value);
            ts_DataSetting_C.SetUserSetting(this.Name, this.tsmiEnableProductionContractFilter.Name, this.tsmiEnableProductionContractFilter.Checked);
            ts_DataSetting_C.SetUserSetting(this.Name, this.tsmiEnableProductionRoleFilter.Name, this.tsmiEnableProductionRoleFilter.Checked);
            // Display and collective disposition settings are saved as whole objects through the
            // settings service instead of per control.
            m_settingsService.SetUserSetting(m_displaySettings, m_collectivDispositionSettings);
        }

        private void tsmiShowCastNotes_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void tsbtnRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Lets the grid draw the cell normally, then overlays any GridCellSettings text pieces
        /// side by side, each with its own font style. Finally it draws separator lines for
        /// work-area rows and for day changes between columns.
        /// </summary>
        private void fg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            C1FlexGrid grid = (C1FlexGrid) sender;
            e.DrawCell(DrawCellFlags.All);
            var data = grid.GetUserData(e.Row, e.Col);
            if (data is GridCellSettings)
            {
                var settings = (GridCellSettings) data;
                if (settings.Text != null && settings.Text.Count > 0)
                {
                    // Each piece is measured first so the whole run of text can be centered
                    // horizontally as one block.
                    var fonts = new Font[settings.Text.Count];
                    var sizes = new SizeF[settings.Text.Count];
                    float width = 0;
                    for (int i = 0; i < settings.Text.Count; i++)
                    {
                        var format = settings.Text[i];
                        var formatFont = e.Style.Font;
                        if (format.Format != null && format.Format.Font != null)
                        {
                            // A new Font is created only when the piece has its own font format;
                            // otherwise the style font is reused and must not be disposed.
                            formatFont = new Font(formatFont, format.Format.Font.GetFontStyle());
                        }
                        var measureString = e.Graphics.MeasureString(format.Text, formatFont);
                        fonts[i] = formatFont;
                        sizes[i] = measureString;
                        width += measureString.Width;
                    }
                    // Example: cell width 100 with pieces 30 and 40 wide gives total 70, so x = 50
                    // - 35 = 15. If the text is wider than the cell, x becomes 2 and the text
                    // starts at the left edge.
                    float x = (e.Bounds.Width/2) - (width/2);
                    if (x < 0)
                    {
                        x = 2;
                    }
                    using (var brush = new SolidBrush(e.Style.ForeColor))
                    {
                        for (int i = 0; i < settings.Text.Count; i++)
                        {
                            // Each piece is centered vertically on its own height, with the same
                            // fallback to 2 when it is taller than the cell.
                            float y = (e.Bounds.Height/2f) - (sizes[i].Height/2f);
                            if (y < 0)
                            {
                                y = 2;
                            }
                            // Width and height are capped at the space left in the cell, so the
                            // last pieces are cut off rather than drawn into the next cell.
                            RectangleF r = new RectangleF(e.Bounds.X + x, e.Bounds.Y + y, Math.Min(sizes[i].Width, e.Bounds.Width - x), Math.Min(sizes[i].Height, e.Bounds.Height - y));
                            e.Graphics.DrawString(settings.Text[i].Text, fonts[i], brush, r, StringFormat.GenericDefault);
                            // Advances x so the next piece starts directly after this one.
                            x += sizes[i].Width;
                            // Only fonts created in the first loop are disposed here; the grid
                            // style's font is shared with the grid.
                            if (!ReferenceEquals(fonts[i], e.Style.Font))
                            {
                                fonts[i].Dispose();
                            }
                        }
                    }
                }
            }

            // The exact type is checked, so only rows holding a ts_DataArbeitsbereich itself get a
            // gray line along their top edge.
            if (grid.Rows[e.Row].UserData != null && grid.Rows[e.Row].UserData.GetType() == typeof(ts_DataArbeitsbereich))
            {
                e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.X - 1, e.Bounds.Top - 2, e.Bounds.Right - 1,
                    e.Bounds.Top - 2);
            }

            // The last column has no right neighbour, and the next step reads `Cols[e.Col + 1]`.
            if (e.Col >= grid.Cols.Count - 1)
            {
                return;
            }

            var leftCol = grid.Cols[e.Col];
            var rightCol = grid.Cols[e.Col + 1];
            // Draws a vertical line at the right edge when the next activity or period column
            // starts on a different date, which separates the days.
            if (leftCol.UserData != null && rightCol.UserData != null && leftCol.UserData is ActivityOrPeriodCol)
            {
                Zeitraum leftWs = ((ActivityOrPeriodCol)leftCol.UserData).Period;
                Zeitraum rightWs = ((ActivityOrPeriodCol)rightCol.UserData).Period;
                if (rightWs.Start.Date != leftWs.Start.Date)
                {
                    e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.Right - 1, e.Bounds.Y - 1, e.Bounds.Right - 1,
                        e.Bounds.Bottom - 1);
                }
            }
            //letzte Spalte vor den Formeln
            else if (e.Col == (this.fg.Cols.Fixed + this.m_formulas.Count - 1))
            {
                // This is the last column before the formula columns, counted as fixed columns
                // plus formula count minus one.
                e.Graphics.DrawLine(Pens.DarkGray, e.Bounds.Right - 1, e.Bounds.Y - 1, e.Bounds.Right - 1,
                    e.Bounds.Bottom - 1);
            }
        }


        private void btnGotoLastWeek_Click(object sender, EventArgs e)
        {
            // Moves the picker back by seven days.
            kwMonthPicker1.Value = this.kwMonthPicker1.Value.AddDays(-7);
        }

        private void btnGotoNextWeek_Click(object sender, EventArgs e)
        {
            // Moves the picker forward by seven days.
            kwMonthPicker1.Value = this.kwMonthPicker1.Value.AddDays(7);
        }

        private void tsmiPrintStatistic_Click(object sender, EventArgs e)
        {
            // The statistic covers the whole first season that overlaps the current period. If no
            // season overlaps, nothing is shown.
            var season = ts_DataSpielzeit_C.GetFirstOverlappingSeasons(Period);
            if (season == null)
            {
                return;
            }
            var dialog = new PrintCollectivStatisticReportDialog() { Period = season.Period, Department = Department };
            dialog.ShowDialog();
        }

        private void fg_AfterRowColChange(object sender, RangeEventArgs e)
        {
            // Only runs beyond the first non-fixed column and only when the column range actually
            // changed. Row 0 of each column holds its activity, if it has one.
            if (fg.Col > fg.Cols.Fixed)
            {
                if ((e.OldRange.c1 != e.NewRange.c1) || (e.OldRange.c2 != e.NewRange.c2))
                {
                    var activity = this.fg.GetUserData(0, this.fg.Col) as ts_DataAuff;
                    // The activity is kept in the button's Tag so the button knows which activity
                    // to open, and the button is disabled for columns without an activity.
                    this.tsbtnOpenActivityCast.Tag = activity;
                    this.tsbtnOpenActivityCast.Enabled = activity != null;
                }
            }
        }

        private void tsmiOpenContract_Click(object sender, EventArgs e)
        {
            // Row 0 is the header and holds no contract.
            if (this.fg.Row <= 0)
            {
                return;
            }
            var contract = this.fg.Rows[this.fg.Row].UserData as ts_DataPersContractPerso;
            if (contract == null)
            {
                return;
            }

            // Only rows whose user data is a ts_DataPersContractPerso have a contract to open.
            var service = Dependency.Resolve<IContractViewService>();
            service.ShowContract(contract.Vertrag);
        }

        private void tsmiOpenPerson_Click(object sender, EventArgs e)
        {
            if (this.fg.Row <= 0)
            {
                return;
            }
            var contract = this.fg.Rows[this.fg.Row].UserData as ts_DataPersContractPerso;
            if (contract == null)
            {
                return;
            }

            // Opens the person behind the contract of the current row.
            var service = Dependency.Resolve<IContactViewService>();
            service.OpenContactDetailsView(contract.Vertrag.Person);
        }

        private void tsmiNewContract_Click(object sender, EventArgs e)
        {
            // Works out the work area and sort position for the new contract from whatever the
            // current row holds.
            if (this.fg.Row <= 0)
            {
                return;
            }
            ts_DataArbeitsbereich workarea;
            int persSorting;
            // Three row kinds are handled: a contract row, an empty post row holding a (work area,
            // sort) tuple, and a work area header. Any other row does nothing.
            var data = this.fg.Rows[this.fg.Row].UserData as ts_DataPersContractPerso;
            if (data != null)
            {
                workarea = data.Arbeitsbereich;
                persSorting = data.PersSort;
            }
            else if (this.fg.Rows[this.fg.Row].UserData is Tuple<ts_DataArbeitsbereich, int>)
            {
                //hier ist die zeile leer
                var tuple = (Tuple<ts_DataArbeitsbereich, int>) this.fg.Rows[this.fg.Row].UserData;
                workarea = tuple.Item1;
                persSorting = tuple.Item2;
            }
            else if (this.fg.Rows[this.fg.Row].UserData is ts_DataArbeitsbereich)
            {
                workarea = (ts_DataArbeitsbereich) this.fg.Rows[this.fg.Row].UserData;
                // A work area header has no post position, so the contract is sorted with 1000.
                persSorting = 1000;
            }
            else
            {
                return;
            }
            // When the department hides empty permanent posts, the sort position from the row is
            // ignored and 1000 is used.
            if (!m_manager.Department.ShowEmptyPermanentPosts)
            {
                persSorting = 1000;
            }
            var service = Dependency.Resolve<IContractViewService>();
            var contract = service.AddContract(this.Period, null, workarea, persSorting, true);
            if (contract != null)
            {
                service.ShowContract(contract);
                // The grid is reloaded only when a contract was actually created.
                this.RefreshData();
            }
        }

        private void fg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click opens an activity's cast only when the view setting ShowOpenCast allows
            // it.
            if ( !m_viewSetting.ShowOpenCast)
            {
                return;
            }
            var col = this.fg.MouseCol;
            // The column under the mouse is used, not the selected column, and its activity is
            // read from row 0.
            var activity = this.fg.GetUserData(0, col) as ts_DataAuff;
            if (activity != null)
            {
                this.OpenActivityCast(activity);
            }
        }


        public void Configure(IViewConfiguration configuration)
        {
        }

        private void tsbtnOpenCastDetails_Click(object sender, EventArgs e)
        {

            this.OpenCastDetails();
        }

        private void tsbtnPeriodSelectionStyle_Click(object sender, EventArgs e)
        {
            // Each period mode menu item carries its ProductionOrWeeks value in its Tag.
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            this.ShowControls((ProductionOrWeeks)menuItem.Tag);
        }

        /// <summary>
        /// Switches the period selector mode: it hides the controls of every other mode, shows
        /// those of this mode, updates the mode button and reloads the grid.
        /// </summary>
        private void ShowControls(ProductionOrWeeks value)
        {
            this.m_productionOrWeeksValue = value;
            var itemsWithShortcutMenus = this.m_selectorControls.Where(a => a.Key != value).SelectMany(a => a.Value);
            itemsWithShortcutMenus.ForEach(c =>
            {
                c.Visible = false;
            });
            this.m_selectorControls[value].ForEach(c =>
            {
                // Sichtbar machen
                c.Visible = true;
            });
            this.tsbtnProductionOrWeek.Text = value.ConvertToString();
            // The Tag is what UpdateProductionNoteCell reads to find the current mode.
            this.tsbtnProductionOrWeek.Tag = value;
            if (m_productionOrWeeksValue == ProductionOrWeeks.FreePeriod || m_productionOrWeeksValue == ProductionOrWeeks.Production)
            {
                // For production and free period modes, a season is needed. If none is selected,
                // the first season overlapping the period is chosen; otherwise production mode
                // reloads the production list.
                if (this.tscboSeasons.LookUpEditControl.EditValue == null)
                {
                    this.tscboSeasons.LookUpEditControl.EditValue = ts_DataSpielzeit_C.GetFirstOverlappingSeasons(this.Period);
                }
                else if (this.m_productionOrWeeksValue == ProductionOrWeeks.Production)
                {
                    this.LoadProductions();
                }
            }
            // The role filter is offered only in production mode, and only when the view setting
            // makes it available.
            this.tsmiEnableProductionRoleFilter.Visible = m_productionOrWeeksValue == ProductionOrWeeks.Production &&
                                                          m_viewSetting.IsProductionRoleFilterAvailable;

            this.RefreshData();
        }

        private void tsmiDisplayBonuses_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void btnCastByCollective_Click(object sender, EventArgs e)
        {
            // The dialog gets the first season overlapping the current period, which can be null.
            var dialog = new CastByCollectiveDialog(this.m_messageService)
            {
                Department = this.Department,
                Season = ts_DataSpielzeit_C.GetFirstOverlappingSeasons(Period),
                Period = Period,
            };
            var result = dialog.ShowDialog();
            // The grid is reloaded only when the dialog is confirmed.
            if (result == DialogResult.OK)
            {
                this.RefreshData();
            }
        }

        private void instrumenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.Department == null)
            {
                return;
            }
            // A cancelled or failed dialog leaves the stored work areas unchanged.
            var wrResult = SelectWorkareasDialog.ShowWorkareasDialog(this.Department, m_settings.WorkAreas, m_viewSetting);

            if (!wrResult.Success || wrResult.CanceledByUser)
            {
                return;
            }
            m_settings.WorkAreas = wrResult.ReturnValue;
            // The new work area choice is saved at once, not only when the view closes.
            this.SaveCurrentDepartmentSettings();
            this.RefreshData();
        }

        private void SaveCurrentDepartmentSettings()
        {
            if (this.Department == null)
            {
                return;
            }
            // Each department gets its own entry, keyed by its DienstplanArtenID formatted with
            // "N0", in the CollectiveDispoViewSettings section.
            var info = new SettingsInfo()
            {
                Key = this.Department.DienstplanArtenID.ToString("N0"),
                Section = "CollectiveDispoViewSettings"
            };

            m_settingsService.SetUserSetting(info, m_settings);
        }

        private void tsbtnPrintWord_Click(object sender, EventArgs e)
        {
            this.Print(ts_FileTools.FileFormat.Word);
        }

        private void Print(ts_FileTools.FileFormat format)
        {
            // Reloads first so the printout uses current data. It stops if no manager exists after
            // the refresh.
            this.RefreshData();
            if (m_manager  == null)
            {
                return;
            }
            PrintCast.PrintDepartmentTimePlan(m_manager, format);
        }

        private void tsbtnPrintExcel_Click(object sender, EventArgs e)
        {
            this.Print(ts_FileTools.FileFormat.Excel);
        }

        private void tsbtnPrintPdf_Click(object sender, EventArgs e)
        {
            this.Print(ts_FileTools.FileFormat.PDF);
        }

        private void tsmiPrintCastOverviewReport_Click(object sender, EventArgs e)
        {
            // The report needs a current activity; without one nothing happens.
            if (this.CurrentActivity == null)
            {
                return;
            }

            var generator = Dependency.Resolve<CastOverviewReport>();
            generator.CreateDocument(this.CurrentActivity, this.Department, m_manager);
        }

        private void tsmiEnableProductionContractFilter_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void fg_MouseEnterCell(object sender, RowColEventArgs e)
        {
            // Clears the old tooltip on every cell entered, so tips appear only over a formula
            // column in a contract row.
            this.toolTip1.RemoveAll();
            var contract = this.fg.Rows[e.Row].UserData as ts_DataPersContractPerso;
            if (contract == null)
            {
                return;
            }
            var formula = this.fg.Cols[e.Col].UserData as ts_DataFormulaConfiguration;
            if (formula == null)
            {
                return;
            }

            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.Active = true;
            this.toolTip1.ToolTipTitle = formula.Formula.InformationText(contract);
            // Shows the formula's information text as the title and its value for the contract,
            // converted to double, with two decimals as the body.
            this.toolTip1.SetToolTip(fg, Convert.ToDouble(formula.Formula.GetValue(contract.Vertrag)).ToString("N2"));
        }

        private void tsmiShowCastStatus_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Writes the production notes into the top-left grid cell, or clears the cell. Notes
        /// appear only in production mode with a department, season and production selected.
        /// </summary>
        private void UpdateProductionNoteCell()
        {
            if (this.fg.Cols.Count == 0 || this.fg.Rows.Count == 0)
            {
                // Fehlerfall: Noch keine Col in flexgrid
                return;
            }
            // Falls back to week mode while the mode button has no Tag yet.
            var pow = ProductionOrWeeks.Week;
            var tag = this.tsbtnProductionOrWeek.Tag;
            if (tag != null)
            {
                pow = (ProductionOrWeeks)tag;
            }
            var department = this.Department;
            var season = this.tscboSeasons.LookUpEditControl.EditValue as ts_DataSpielzeit;
            var production = this.Production;
            // Stays empty in every other mode, so the cell is cleared there.
            var productionNote = string.Empty;
            if (pow == ProductionOrWeeks.Production && department != null && season != null && production != null)
            {
                // General notes for the production and department come first, read with a null
                // season. Within each entry Note comes before Note2, and they are joined with
                // AddLine.
                var result = m_productionDepartmentInformationService.GetProductionDepartmentData(production, department, null);
                if (result != null)
                {
                    if (!string.IsNullOrEmpty(result.Note))
                    {
                        productionNote = result.Note;
                    }
                    if (!string.IsNullOrEmpty(result.Note2))
                    {
                        productionNote = productionNote.AddLine(result.Note2);
                    }
                }
                // Season-specific notes are appended after the general ones.
                result = m_productionDepartmentInformationService.GetProductionDepartmentData(production, department, season);
                if (result != null)
                {
                    if (!string.IsNullOrEmpty(result.Note))
                    {
                        productionNote = productionNote.AddLine(result.Note);
                    }
                    if (!string.IsNullOrEmpty(result.Note2))
                    {
                        productionNote = productionNote.AddLine(result.Note2);
                    }
                }
            }
            this.fg.SetCellStyle(0,0, m_productionNoteStyle);
            this.fg.SetData(0,0, productionNote);
        }

        private void tsmiEnableProductionRoleFilter_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void tsmiShowRoleNotes_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when it exists, then lets the base class
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
