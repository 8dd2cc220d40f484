/*
 * Lists the schedule entries of people returning from sickness on a chosen date and acts on the
 * selected one as the content of a task dialog. The host sets Departments, and usually Date,
 * before the control loads; ShowData then gets the entries from the shift detail service and fills
 * the list. Changing the date, the department filter or the radio choice reloads the list.
 * Selecting an item sets Entry, and OnButtonChanged then enables or disables both dialog buttons.
 * OK adds a status flag to the entry, saves it and can print a message; Cancel opens an
 * add-absence dialog. Both return None, so the dialog stays open and the list reloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
  public partial class HealthNoteDialogControl : UserControl, ITaskDialogContent
  {
    private readonly IMessageService m_messageService;
		private readonly IShiftDetailsViewService m_shiftDetailService;

    public HealthNoteDialogControl(
      IMessageService messageService,
      IShiftDetailsViewService shiftDetailService)
    {
      // InitializeControls must run after InitializeComponent, because it configures
      // cboDepartments, which InitializeComponent creates.
      InitializeComponent();
      InitializeControls();

      m_messageService = messageService;
			m_shiftDetailService = shiftDetailService;
    }

    private void InitializeControls()
    {
      cboDepartments.Properties.NullText = Resources.HealthNoteDialogControl_AllDepartments;
      cboDepartments.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
      cboDepartments.Properties.DisplayMember = "Name";
      cboDepartments.Properties.ShowHeader = false;

      cboDepartments.MakeNullableFilter();
    }

    /// <summary>
    /// The getter throws when the picker holds null, so callers such as ShowData check
    /// dtpDate.Value.HasValue first.
    /// </summary>
    public DateTime Date
    {
      set { dtpDate.Value = value; }
      get { return dtpDate.Value.Value; }
    }

    public IList<ts_DataDienstplanArten> Departments { get; set; }
    public IEnumerable<ts_DataDienstplanEintrag> Entries { get; set; }

    #region Einstellungen
    public bool OnlyReturns
    {
      get { return rbAbsentsWithEndOnDate.Checked; }
      set { rbAbsentsWithEndOnDate.Checked = value; }
    }
    #endregion

    private ts_DataDienstplanArten Department
    {
			get { return cboDepartments.EditValue as ts_DataDienstplanArten; }
      set { cboDepartments.EditValue = value; }
    }

    private ts_DataPersContract Contract
    {
      get
      {
        if (Entry == null)
        {
          return null;
        }

        return Entry.Vertrag;
      }
    }

    private ts_DataDienstplanEintrag Entry { get; set; }

    private bool PrintNote
    {
      get { return chkPrintNote.Checked; }
    }

    /// <summary>
    /// The list is cleared first, so an early return leaves it empty. Cached Entries are reused
    /// unless they are null or forceReload is true.
    /// </summary>
    private void ShowData(bool forceReload)
    {
      lstContracts.Items.Clear();

      if (dtpDate.Value.HasValue == false || Departments == null)
      {
        return;
      }

      if (Entries == null || forceReload)
      {
        // A null Department means the null text is showing (all departments), so every department
        // in Departments is queried; otherwise the query gets a one-element list.
        if (Department == null)
        {
          Entries = m_shiftDetailService.LoadSickReturns(Date, Departments, OnlyReturns);
        }
        else
        {
          Entries = m_shiftDetailService.LoadSickReturns(Date, new List<ts_DataDienstplanArten>() { Department }, OnlyReturns); 
        }
      }

      // A null result from the service becomes an empty list, so the loop below and later reuse of
      // Entries can rely on a non-null value.
      if (Entries == null)
      {
        Entries = new List<ts_DataDienstplanEintrag>();
      }

      foreach (var entry in Entries)
      {
        var listItem = new ListViewItem();
        listItem.Tag = entry;
        listItem.Text = entry.Vertrag.PersonDisplayValue;
        lstContracts.Items.Add(listItem);
      }
    }

    /// <summary>
    /// The buttons are disabled before any selection exists. The load passes false, so Entries set
    /// by the host before loading are shown without a service call.
    /// </summary>
    private void Gesundschreiben_Load(object sender, EventArgs e)
    {
      OnButtonChanged(false);

      cboDepartments.Properties.DataSource = Departments;
      ShowData(false);
    }

    private void lstContracts_SelectedItemChanged(object sender, EventArgs e)
    {
      if (lstContracts.SelectedItems.Count < 1)
      {
        Entry = null;
      }
      else
      {
        Entry = lstContracts.SelectedItems[0].Tag as ts_DataDienstplanEintrag;
      }

      OnButtonChanged(lstContracts.SelectedItems.Count > 0);
    }


    private void cboDepartments_EditValueChanged(object sender, EventArgs e)
    {
      ShowData(true);
    }

    private void dtpDate_ValueHasChanged(object sender, EventArgs e)
    {
      ShowData(true);
    }

    private void rbAbsentsWithEndOnDate_CheckedChanged(object sender, EventArgs e)
    {
      ShowData(true);
    }

    /// <summary>
    /// The buttons are enabled only if the caller passes true, Contract is non-null and the user's
    /// right on the contract's group for the schedule tab is at least Erstellen_3. Contract comes
    /// from Entry, so Entry must be set before this call. Both events receive the same flag.
    /// </summary>
    private void OnButtonChanged(bool enabled)
    {
      if (Contract == null)
      {
        enabled = false;
      }
      else
      {
        enabled = enabled & ts_evt.Security.User.SQLRightInGroup(Contract.ContractPerso.Arbeitsbereich.DienstplanArten.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Tab_Dienstplan__5) >= ts_DataUserGruppe.ts_SQLRechte.Erstellen_3;
      }
      if (OkTextChanged != null)
      {
        OkTextChanged(new OkChangeEventArgs(enabled));
      }

      if (CancelChanged != null)
      {
        CancelChanged(new OkChangeEventArgs(enabled));
      }
    }

    public Control ContentControl
    {
      get { return this; }
    }

    public String OkText
    {
      get { return Resources.HealthNoteDialogControl_SetHealthy; }
    }
    public String CancelText
    {
      get { return Resources.HealthNoteDialogControl_SetSick; }
    }
    public Image Symbol
    {
      get { return ImageResources.Add_32x32; }
    }
    public String Instruction
    {
      get { return Resources.HealthNoteDialogControl_SetHealthy; }
    }
    public String Content
    {
      get { return String.Empty; }
    }
    #region Mit Dialogeinstellungen

    public event OkChangeEventHandler OkTextChanged;
    public event OkChangeEventHandler CancelChanged;

    public frmTaskDialogLayout Dialog { get; set; }

    #endregion


    /// <summary>
    /// Does nothing when no entry is selected. It offers only shift types whose time-account
    /// formula is one of the two listed values, for the single day in Date, and then reloads the
    /// list.
    /// </summary>
    public DialogResult OnCancel()
    {
      if (Contract != null)
      {
        var manager = new DienstplanManager(Contract.ContractPerso.Arbeitsbereich.DienstplanArten);
        var possibleShifts = manager.ShiftTypens.Where(st => st.TimeAccount.Formula.EqualsAny(ts_DataZeitkonten.eFormula.Gesundschreiben_3011, ts_DataZeitkonten.eFormula.Gesundschreibung_3011));
        m_shiftDetailService.OpenShiftAddAbsendDialog(Contract, new Zeitraum(this.Date), possibleShifts, Resources.HealthNoteDialogControl_ExtendSickNoteText);
        ShowData(true);
      }

      return DialogResult.None;
    }

    public DialogResult OnOk()
    {
      // Uses |= so flags already set on the entry are kept. Entry is assumed non-null here,
      // because OK is enabled only while an item is selected.
      Entry.Status1 |= ts_DataDienstplanEintrag.PlanningStatus.Krank_1024;
      Entry.Save();

      // The message is printed only after the entry has been saved.
      if (PrintNote)
      {
				m_shiftDetailService.PrintHealthMessage(Entry);
      }

      this.ShowData(true);

      return DialogResult.None;
    }

    public void OnClose(DialogResult result)
    {

    }

    /// <summary>
    /// Re-reads the selection when the list gets focus, so the button state matches the selection
    /// again.
    /// </summary>
    private void lstContracts_Enter(object sender, EventArgs e)
    {
      if (lstContracts.SelectedItems.Count < 1)
      {
        Entry = null;
      }
      else
      {
        Entry = lstContracts.SelectedItems[0].Tag as ts_DataDienstplanEintrag;
      }

      OnButtonChanged(lstContracts.SelectedItems.Count > 0);
    }	

    /// <summary>
    /// This event fires for each item that is selected or deselected, so the handler reads
    /// SelectedItems instead of e to get the current selection.
    /// </summary>
    private void lstContracts_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      if (lstContracts.SelectedItems.Count < 1)
      {
        Entry = null;
      }
      else
      {
        Entry = lstContracts.SelectedItems[0].Tag as ts_DataDienstplanEintrag;
      }

      OnButtonChanged(lstContracts.SelectedItems.Count > 0);
    }
  }
}
