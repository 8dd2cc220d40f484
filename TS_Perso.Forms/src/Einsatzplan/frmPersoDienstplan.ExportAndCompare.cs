/*
 * Handles several toolbar and menu actions of the duty roster view. These actions save the
 * department's formula selection, export roster entries to a calendar file, apply layout settings,
 * print a Word comparison for the selected grid cells, and switch a compare mode on or off. They
 * share the department held by the form, the message service and the roster grid manager. The
 * compare toggle sets m_compareWith before calling ReloadData, so the reload can see the chosen
 * entry type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Documents;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.Framework;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.GridManager;
using Jalbeno.Framework.Tools;
using static Jalbeno.Framework.Tools.ts_FileTools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Core.FieldConverter.Converter;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.EinsatzPlan.Summe;
using Jalbeno.Perso.Forms;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;
using C1.Win.C1FlexGrid;
using Aspose.Words;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using MenuItem = Infragistics.Win.UltraWinToolbars.MenuItem;
using ts_DataDienstplanEintrag = Jalbeno.DataClasses.Perso.ts_DataDienstplanEintrag;
using ts_DataDienstplanEintragArt = Jalbeno.DataClasses.Perso.ts_DataDienstplanEintragArt;
using Global = Jalbeno.DataClasses.Global;

namespace Jalbeno.Perso.EinsatzPlan
{
  public partial class frmPersoDienstplan : ViewBase, IConfigurable<IViewConfiguration>
  {
    /// <summary>
    /// Matches the department's stored formula links to the checked flags. A checked formula with
    /// no link gets a new record, and an unchecked formula that has a link loses it. Formulas
    /// already in the right state are left alone.
    /// </summary>
    private void SaveFormulas(IEnumerable<FormulaSelectionFormula> formulas)
    {
      // Users without rights only see a warning, and nothing is written.
      if (ts_DataFormulaConfiguration_Department_C.GetPermissions() > BDELib.RechteStufe.KeineRechte)
      {
        var conf = new ts_DataFormulaConfiguration_Department_C(Global.ts_evt.aktConnection, Department);

        foreach (var formula in formulas)
        {
          // Finds the existing link by FormulaConfigurationId; a null result means the formula is
          // not linked yet.
          var conObject = conf.FirstOrDefault(df => df.FormulaConfigurationId == formula.Formula.FormulaConfigurationId);

          if (formula.Checked && conObject == null)
          {
            var ndfhC = conf.GetNew();
            ndfhC.DepartmentId = Department.DienstplanArtenID;
            ndfhC.FormulaConfigurationId = formula.Formula.FormulaConfigurationId;
            ndfhC.Save();
          }
          if (!formula.Checked && conObject != null)
          {
            conObject.Delete();
          }
        }
      }
      else
      {
        m_messageService.ShowWarning(Resources.frmPersoDienstplan_SaveFormulasNoAvailable);
      }

      // Runs whether or not anything was saved, so the department drops any formula configurations
      // it held before.
      Department.ResetFormulaConfigurations();
    }

    #region event handling

    private void tsbtnExport_Click(object sender, EventArgs e)
    {
      ExportCalendar();
    }

    /// <summary>
    /// Export calendar file
    /// </summary>
    private void ExportCalendar()
    {
      // The dialog starts from the shown department and week. The entries are then read for the
      // period and department returned by the dialog, which are not necessarily the ones on
      // screen.
      var result = ExportDutyRosterToCalendarFileSettingsDialog.ShowDialog(Department, CurrentWeek);

      if (result.CanceledByUser == true)
      {
        return;
      }

      var dutyRosterEntries = GetPossibleEntries(result.ReturnValue.Period, result.ReturnValue.Department);

      // Only export and success reporting are inside the try; an exception from GetPossibleEntries
      // is not caught here.
      try
      {
        DutyRosterTools.ExportDutiesToCalendarFile(dutyRosterEntries, result.ReturnValue);
        m_messageService.ShowInformation(Resources.frmPersoDienstplan_ExportCalendarFinished);
      }
      catch (Exception ex)
      {
        m_messageService.ShowErrorWithDetails(Resources.frmPersoDienstplan_ExportCalendarFailed, ex);
      }
    }

    private void tsmiEditShifts_Click(object sender, EventArgs e)
    {
      EditShifts();
    }

    private void tsmiBackgroundColor_Click(object sender, EventArgs e)
    {
      ShowShiftBackgroundColorSelection();
    }

    private void tsmiForegroundColor_Click(object sender, EventArgs e)
    {
      ShowShiftForegroundColorSelection();
    }

    private void fgRoster_RowColChange(object sender, EventArgs e)
    {
      SetHotTrackHeaderStyles(fgRoster.Row, fgRoster.Col, null, null, true);
    }

    private void tsActionToday_Click(object sender, EventArgs e)
    {
      kwMonthPicker1.Value = DateTime.Today.GetLastWeekday(DayOfWeek.Monday);
    }

    private void tsbtnLayoutSettings_Click(object sender, EventArgs e)
    {
      var dlg = new LayoutSettingsDialog
      {
        Department = m_dm.Department,
        IsDepartmentReadOnly = m_dm.Department.IsLocked
      };

      // Settings are applied to the department object directly, so the grid is reloaded after OK
      // even when the department is locked or the save fails.
      var dlgResult = dlg.ShowDialog(this);
      if (dlgResult == DialogResult.OK)
      {
        // A locked department is never saved; the dialog was opened read-only for it.
        if (!m_dm.Department.IsLocked)
        {
          try
          {
            m_dm.Department.Save();
          }
          catch (Exception ex)
          {
            m_messageService.ShowWarning(string.Format(Resources.frmPersoDienstplan_SaveLayoutSettingsFailed, ex.Message));
          }
        }

        ReloadData();
      }
    }

    private void tsmiPrintChanges_Click(object sender, EventArgs e)
    {
      var template = SelectTemplateDialog.ShowTemplateSelector(tsReportType.Dienstplanvergleich);
      Zeitraum period;

      // A cancelled selection, a message from the selector and a missing template each end the
      // action before any data is read.
      if (template.CanceledByUser)
      {
        return;
      }
      if (template.Message != null)
      {
        m_messageService.ShowWarning(template.Message.Value.Description);
        return;
      }
      if (template.Template == null)
      {
        m_messageService.ShowWarning(Resources.frmPersoDienstplan_ComparisonTemplateMissing);
        return;
      }

      var debitDataSet = new List<ts_DataDienstplanEintrag>();

      var selection = fgRoster.Selection;
      // Start begins at the base period's end and end at its start, so the first dated cell
      // replaces both. For example, cells dated 3rd, 5th and 4th give the period 3rd to 5th.
      var start = Framework.Tools.ts_DateTime.BaseDatePeriod.End;
      var end = Framework.Tools.ts_DateTime.BaseDatePeriod.Start;

      var employees = new List<ts_DataPersContractPerso>();

      for (var r = selection.TopRow; r <= selection.BottomRow; r++)
      {
        for (var c = selection.LeftCol; c <= selection.RightCol; c++)
        {
          var unit = m_gmRoster.GetGridUnit(c, r);

          // Adds one employee per cell, so a row selected over several days is added several
          // times; Distinct below reduces these to unique contracts.
          employees.Add(unit.Data.RowData as ts_DataPersContractPerso);

          if (unit.Data.ColumnData != null)
          {
            var day = (DateTime)unit.Data.ColumnData;
            if (start > day)
            {
              start = day;
            }
            if (end < day)
            {
              end = day;
            }

            // Only cells that hold a roster entry take part; empty dated cells just widen the
            // period.
            var debitEntry = unit.Data.UserData as ts_DataDienstplanEintrag;
            if(debitEntry != null)debitDataSet.Add(debitEntry);
          }
        }
      }

      var debitContract = employees.Select(cp => cp.Vertrag).Distinct();
      // A shown target plan is compared with the work plan; any other shown type is compared with
      // the target plan.
      var debitArt = RosterType == ts_DataDienstplanEintragArt_C.GetSollplan()
        ? ts_DataDienstplanEintragArt_C.GetArbeitsplan()
        : ts_DataDienstplanEintragArt_C.GetSollplan();

      period = new Zeitraum(start, end);
         
      // Loads the other plan's entries for the selected period and contracts only.
      var debitC = new ts_DataDienstplanEintrag_C(Global.ts_evt.aktConnection, new DienstplanFilter(period)
      {
        Contracts = debitContract,
        DienstplanEintragArt = debitArt,
      });


      var dict = new Dictionary<Tuple<ts_DataPersContract, DateTime>, Tuple<ts_DataDienstplanEintrag, ts_DataDienstplanEintrag>>();

      // Either way, debitDaten holds the target plan entries and dataRoster holds the other side,
      // whether that comes from the database or from the grid.
      var debitDaten = debitArt == ts_DataDienstplanEintragArt_C.GetSollplan() ? debitC.ToList() : debitDataSet.ToList();

      var dataRoster = debitArt != ts_DataDienstplanEintragArt_C.GetSollplan() ? debitC.ToList() : debitDataSet.ToList();

      foreach (var contract in debitContract)
      {
        foreach (var day in period.Days)
        {
          // Only the first entry per contract and day is used on each side.
          var debitEntry = debitDaten.FirstOrDefault(en => en.Vertrag == contract && en.Datum == day);
          var rosterEntry = dataRoster.FirstOrDefault(en => en.Vertrag == contract && en.Datum == day);

          // Each contract and day is visited once, so the dictionary key cannot repeat; only
          // differing pairs are kept.
          if (CheckChanges(debitEntry, rosterEntry))
          {
            dict.Add(Tuple.Create(contract, day), Tuple.Create(debitEntry, rosterEntry));
          }
        }
      }

      var documentOutputService = Dependency.Resolve<IDocumentOutputService>();

      // The delegate receives the file name chosen by the output service. It merges the collected
      // differences into the selected template and saves the document there.
      documentOutputService.SaveDocument(FileFormat.MSWord, string.Empty, delegate(string filename)
      {
        var converter = new RosterEntryCompareDocumentConverter(
          new RosterEntryCompareDocumentConverterData(m_dm.Department, period, dict.Select(
            d => new RosterEntryCompareConverterData(d)).ToList()));

        var doc = WordTools.CreateMailMergeWithTablesDocument(template.Template.GetDokPath(),
                                                              converter.FieldNamePrefix,
                                                              converter,
                                                              new NoOpConverterFactory());
        
        WordTools.Save(doc, filename);
      });
    }

    /// <summary>
    /// Returns whether the two entries differ. Two missing entries count as equal, and one missing
    /// entry counts as a change. Otherwise only the V, B and AztNr fields are compared; any other
    /// field is ignored.
    /// </summary>
    private bool CheckChanges(ts_DataDienstplanEintrag debit, ts_DataDienstplanEintrag roster)
    {
      if (debit == null && roster == null)
      {
        return false;
      }
      if (debit == null || roster == null)
      {
        return true;
      }

      return
        debit.V1 != roster.V1 ||
        debit.V2 != roster.V2 ||
        debit.V3 != roster.V3 ||
        debit.B1 != roster.B1 ||
        debit.B2 != roster.B2 ||
        debit.B3 != roster.B3 ||
        debit.AztNr1 != roster.AztNr1 ||
        debit.AztNr2 != roster.AztNr2;
    }

    /// <summary>
    /// If compare mode is on, a click switches it off, resets the button to its image and reloads.
    /// Otherwise it offers every entry type except the shown one.
    /// </summary>
    private void tsbtnCompare_Click(object sender, EventArgs e)
    {
      if (tsbtnCompare.Checked)
      {
        m_compareWith = null;
        tsbtnCompare.Checked = false;
        tsbtnCompare.Text = string.Empty;
        tsbtnCompare.DisplayStyle = ToolStripItemDisplayStyle.Image;
        ReloadData();
        return;
      }

      var types = Global.ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(ts_BasicData.DienstplanEintragArt)
        .Where(d => d != RosterType).ToList();

      var taskOptions = new TaskDialogParameters()
      {
        Buttons = Framework.Forms.TaskDialog.eTaskDialogButtons.Cancel,
        CommandButtons = types.JoinToString("|", o => o.Bezeichnung),
        MainInstructions = Resources.frmPersoDienstplan_CompareDutyRostersMainInstruction,
        MainIcon = Framework.Forms.TaskDialog.eSysIcons.Information,
      };

      var result = m_messageService.ShowTaskDialog(taskOptions);
      if (result.DialogResult == MessageServiceResult.Cancel)
      {
        return;
      }

      // The chosen type is stored before ReloadData, and the button shows its name while compare
      // mode is active.
      m_compareWith = types[result.CommandButtonResult];
      tsbtnCompare.Checked = true;
      tsbtnCompare.Text = m_compareWith.Bezeichnung;
      tsbtnCompare.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
      ReloadData();
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer's component container only on an explicit dispose, then lets the
      // base view release its own resources.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
