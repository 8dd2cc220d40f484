/*
 * Shows monthly time-account entries for a chosen month range, set of contracts, accounts and
 * account type, either as a per-month matrix or as a list. The month pickers decide which years of
 * contracts are loaded into the department selector. Changes to contracts, accounts, account type
 * or months go through Reload, which sets period and filters on one shared manager and hands it to
 * whichever view is visible. Printing, new, details and the context menu all act on that visible
 * view, and the two view buttons switch it along with the list's selection mode and whether the
 * account type may be cleared.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Framework.Forms;
using Jalbeno.Perso.Rapport;
using Jalbeno.Core;

using DevExpress.Utils;
using Global = Jalbeno.DataClasses.Global;

namespace Jalbeno.Perso.Forms.Verwaltung
{
  public partial class frmZeitkontenMonat : Jalbeno.Core.Forms.Regions.ViewBase
  {
    /// <summary>
    /// Created once in the constructor and reused; Reload sets its period and filters, then assigns
    /// it to the active view.
    /// </summary>
    ZeitkontenManager m_timeAccountManager;

    /// <summary>
    /// Together with m_yearEnd, the year range last passed to the contract selector; both start at
    /// 0, so the first LoadContracts call with a real year always loads.
    /// </summary>
    private int m_yearStart;

    private int m_yearEnd;

    /// <summary>
    /// Readonly, so it is only filled in the constructor, by OR-ing in each module the event object
    /// reports; it limits both the loaded contracts and the listed accounts.
    /// </summary>
    private readonly ts_Module m_module;

    /// <summary>
    /// Returns the list when the list-view button is checked, otherwise the matrix.
    /// </summary>
    private ITimeAccount CurrentControl
    {
      get
      {
        if (tsmiListView.Checked)
          return this.timeAccountList1;
        else
          return this.timeAccountsPerMonthMatrix2;
      }
    }

    public frmZeitkontenMonat()
    {
      InitializeComponent();

      tsbPrint.Image = ImageResources.GenericPrint;
      tsmiNew.Image = ImageResources.Add;
      tsmiMnuNew.Image = ImageResources.Add;

      // In the designer, stop before any data access.
      if (DesignUtilities.InDesignMode)
        return;

      m_timeAccountManager = new ZeitkontenManager(Global.ts_evt.aktConnection);
      // Default range is January to December of the current year.
      kwMonthPicker1.YearMonth = new YearMonth(DateTime.Today.Year, 1);
      kwMonthPicker2.YearMonth = new YearMonth(DateTime.Today.Year, 12);

      cboAccountType.Properties.AllowNullInput = DefaultBoolean.False;
      cboAccountType.Properties.NullText = Properties.Resources.frmZeitkontenMonat_AllAccountTypesText;
      cboAccountType.Properties.ValueMember = "Key";
      cboAccountType.Properties.DisplayMember = "Value";
      cboAccountType.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));

      if(Global.ts_evt.HasModul(Jalbeno.DataClasses.ts_Module.EinsatzZeiterfassung))
        m_module |= Jalbeno.DataClasses.ts_Module.EinsatzZeiterfassung;

      if(Global.ts_evt.HasModul(Jalbeno.DataClasses.ts_Module.EinsatzZeiterfassungV15))
        m_module |= Jalbeno.DataClasses.ts_Module.EinsatzZeiterfassungV15;
      
      if (Global.ts_evt.HasModul(Jalbeno.DataClasses.ts_Module.PersoFlex))
        m_module |= Jalbeno.DataClasses.ts_Module.PersoFlex;

      if (Global.ts_evt.HasModul(Jalbeno.DataClasses.ts_Module.PersoFlexNg))
        m_module |= Jalbeno.DataClasses.ts_Module.PersoFlexNg;

      if (Global.ts_evt.HasModul(Jalbeno.DataClasses.ts_Module.PersoVoll))
        m_module |= Jalbeno.DataClasses.ts_Module.PersoVoll;

      // Key/value pairs of the enum with Unset removed; Key is the stored value, Value the shown
      // text.
      cboAccountType.Properties.DataSource = ts_Tools.EnumToList<ts_DataZeitkontenMonat.eZmType>().Where(n => n.Key != ts_DataZeitkontenMonat.eZmType.Unset).ToList();
      cboAccountType.EditValue = ts_DataZeitkontenMonat.eZmType.FreieText;
      // m_yearStart is still 0 here, so this call always initialises the contract selector.
      LoadContracts(kwMonthPicker1.Value.Year, kwMonthPicker2.Value.Year);
      lstZeitkto.DataSource = ZeitkontenManager.GetUsedAccounts(m_module);

      // Starts in matrix view; the handler is called directly so that its settings are applied.
      tsmiTableView.Checked = true;
      tsmiTableView_Click(tsmiTableView, new EventArgs());

      Jalbeno.Framework.Infragistics.Forms.InfragisticsTools.SetGroupBoxJalbenoStyle(this.ultraExpandableGroupBox1);
      Jalbeno.Framework.Infragistics.Forms.InfragisticsTools.SetGroupBoxJalbenoStyle(this.ultraExpandableGroupBox3);
      Jalbeno.Framework.Infragistics.Forms.InfragisticsTools.SetGroupBoxJalbenoStyle(this.ultraExpandableGroupBox4);
      Jalbeno.Framework.Infragistics.Forms.InfragisticsTools.SetGroupBoxJalbenoStyle(this.ultraExpandableGroupBox5);

    }

    private void tsCtrlSelectPersDepartment1_ContractsChanged(object sender, EventArgsSelectedContractsChanged e)
    {
      Reload();
    }

    private void kwMonthPicker2_ValueChanged(object sender, EventArgs e)
    {
      // A start year after the end year does nothing. If the year range changed, LoadContracts
      // re-initialises the contract selector and this handler returns without calling Reload; only
      // month changes within the same years reach Reload here. Example: end moved from 2024-12 to
      // 2024-06 gives Reload; end moved to 2025-03 gives reloaded contracts instead.
      if (this.kwMonthPicker1.Value.Year > this.kwMonthPicker2.Value.Year)
      {
        return;
      }

      if (LoadContracts(kwMonthPicker1.Value.Year, kwMonthPicker2.Value.Year))
      {
        return;
      }
      Reload();
    }

    private void kwMonthPicker1_ValueChanged(object sender, EventArgs e)
    {
      if (this.kwMonthPicker1.Value.Year > this.kwMonthPicker2.Value.Year)
      {
        return;
      }

      if (LoadContracts(kwMonthPicker1.Value.Year, kwMonthPicker2.Value.Year))
      {
        return;
      }
      Reload();
    }

    private void lstZeitkto_SelectedValueChanged(object sender, EventArgs e)
    {
      Reload();
    }

    /// <summary>
    /// Returns true only when the years differ from the stored ones and are in order; it then
    /// stores them and loads contracts for whole years, e.g. 2023 and 2024 give 2023-01-01 to
    /// 2024-12-31. A reversed range leaves the stored years unchanged.
    /// </summary>
    private bool LoadContracts(int yearStart, int yearEnd)
    {
      if (m_yearStart != yearStart || m_yearEnd != yearEnd)
      {
        if (yearStart <= yearEnd)
        {
          m_yearStart = yearStart;
          m_yearEnd = yearEnd;

          this.tsCtrlSelectPersDepartment1.InitData(new Zeitraum(new DateTime(m_yearStart, 1, 1), new DateTime(m_yearEnd, 12, 31)), m_module, false);
          return true;
        }
      }

      return false;
    }

    private void Reload()
    {
      // Compares year and month, so 2024-05 to 2024-03 stops here even though the year check in
      // the picker handlers passed.
      if (this.kwMonthPicker1.YearMonth > this.kwMonthPicker2.YearMonth)
      {
        return;
      }

      m_timeAccountManager.PeriodMonth = new PeriodMonth(this.kwMonthPicker1.YearMonth, this.kwMonthPicker2.YearMonth);
      ts_DataZeitkontenMonat.eZmType[] zmTypes = null;
      // A null value means no type filter, which only the list view allows; otherwise the single
      // chosen type is passed.
      if (cboAccountType.EditValue != null)
        zmTypes = new ts_DataZeitkontenMonat.eZmType[] { (ts_DataZeitkontenMonat.eZmType)cboAccountType.EditValue };

      // In matrix view the list box allows one selection, so at most one account is passed.
      m_timeAccountManager.SetZeitkontenByContracts(tsCtrlSelectPersDepartment1.Contracts, lstZeitkto.SelectedItems.Cast<ts_DataZeitkonten>(), zmTypes);
      CurrentControl.TimeAccountManager = this.m_timeAccountManager;
    }

    private void OpenDetails()
    {
      // Nothing happens without a current row; the view is refreshed only when the dialog returns
      // OK.
      ts_DataZeitkontenMonat currentEntity = CurrentControl.Current;

      if (currentEntity != null)
      {
        frmZeitkontenMonatDetails det = new frmZeitkontenMonatDetails();
        det.SetContracts(tsCtrlSelectPersDepartment1.Contracts);

        det.ZeitkontoMonat = currentEntity;

        if (det.ShowDialog() == DialogResult.OK)
        {
          CurrentControl.Refresh();
        }
      }
    }

    private void OpenNew()
    {
      frmZeitkontenMonatDetails det = new frmZeitkontenMonatDetails();
      det.SetContracts(tsCtrlSelectPersDepartment1.Contracts);

      // The new entry comes from the active view.
      ts_DataZeitkontenMonat priorEntity = CurrentControl.GetNew();
      //Neuen Datensatz anlegen
      det.ZeitkontoMonat = priorEntity;

      // Reloads when the dialog is confirmed, or when the entry still reports IsNew after the
      // dialog closes.
      if (det.ShowDialog() == DialogResult.OK || priorEntity.IsNew)
      {
        //Anzeige aktualisieren
        Reload();
      }
    }

    private void tsmiNew_Click(object sender, EventArgs e)
    {
      OpenNew();
    }

    private void tsmiDetails_Click(object sender, EventArgs e)
    {
      OpenDetails();
    }

    private void Save()
    {
      CurrentControl.Save();
    }

    private void tsbPrint_Click(object sender, EventArgs e)
    {
      CurrentControl.Print();
    }

    private void tsmiTableView_Click(object sender, EventArgs e)
    {
      tsmiTableView.Checked = true;
      tsmiListView.Checked = false;
      tsmiView.Visible = false;
      // The matrix takes a single time account, and the account type cannot be empty.
      lstZeitkto.SelectionMode = SelectionMode.One;
      cboAccountType.Properties.AllowNullInput = DefaultBoolean.False;
      cboAccountType.Properties.Buttons[1].Visible = false;

      if(cboAccountType.EditValue == null)  //Enforce trigger entityValueChanged
        cboAccountType.EditValue = null;

      this.timeAccountList1.Visible = false;
      this.timeAccountsPerMonthMatrix2.Visible = true;
      // Gives the manager to the matrix, which is now the active view.
      this.CurrentControl.TimeAccountManager = this.m_timeAccountManager;
    }

    private void tsmiListView_Click(object sender, EventArgs e)
    {
      tsmiTableView.Checked = false;
      // The grouping drop-down only affects the list, so it is shown only in list view.
      tsmiView.Visible = true;
      tsmiListView.Checked = true;
      // The list takes several time accounts, and the account type may be left empty.
      lstZeitkto.SelectionMode = SelectionMode.MultiExtended;
      cboAccountType.Properties.AllowNullInput = DefaultBoolean.True;
      cboAccountType.Properties.Buttons[1].Visible = true;

      this.timeAccountList1.Visible = true;
      this.timeAccountsPerMonthMatrix2.Visible = false;
      this.CurrentControl.TimeAccountManager = this.m_timeAccountManager;
    }

    private void tsmiGroup_Click(object sender, EventArgs e)
    {
      this.timeAccountList1.IsGroupt = tsmiGroup.Checked;
    }

    private void ctmsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Details is disabled when there is no current row, and the whole menu is cancelled when the
      // active view does not allow editing.
      tsmiDetails.Enabled = !(this.CurrentControl.Current == null);
      e.Cancel = !this.CurrentControl.AllowEdit;
    }

    private void cboAccountType_EditValueChanged(object sender, EventArgs e)
    {
      // New is enabled for "all types" (null) and for every type except FreieText.
      this.tsmiMnuNew.Enabled = cboAccountType.EditValue == null || ((ts_DataZeitkontenMonat.eZmType)cboAccountType.EditValue) != ts_DataZeitkontenMonat.eZmType.FreieText;
      Reload();
    }

    private void cboAccountType_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // Index 1 is the second button from the designer, visible only in list view; clearing to
      // null means all types and triggers EditValueChanged.
      if (e.Button.Index == 1)
      {
        cboAccountType.EditValue = null;
      }
    }

    #region HELP
    private void frmZeitkontenMonat_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // The help topic is named after the form's Name, e.g. "frmZeitkontenMonat.htm".
      Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
    }
    #endregion




  }
}
