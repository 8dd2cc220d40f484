using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.Framework;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;


namespace Jalbeno.Perso.EinsatzPlan {
   using Properties = Jalbeno.Perso.Forms.Properties;

   partial class frmSchichtSchieber {

      #region frmSchichtSchieber() -- Constructors and destructors
      public frmSchichtSchieber(DienstplanManager manager, DateTime startTime, DateTime? endTime) {
         Requires.NotNull( manager, "manager" );

         this.m_manager = manager;
         this.m_referenceStartTime = startTime;
         this.m_referenceEndTime = (endTime != null) ? (DateTime)endTime : startTime;

         this.InitializeComponent();

         this.InitializeOperations();

         this.Text = String.Format( Properties.Resources.frmSchichtSchieber_MoveFormat, this.dtpOldValue.Value.ToShortDateString() );
      }
      #endregion frmSchichtSchieber() -- Constructors and destructors


      #region InitializeOperations -- method
      private void InitializeOperations() {
         OperationsData[] data = new OperationsData[] {
            new OperationsData() {
               Description = Properties.Resources.frmSchichtSchieber_MoveStartAndEndDescription,
               ChangeShiftsAction = MoveShifts,
               SelectDataFunction = this.m_manager.GetEintraegeByDateAndShiftStart,
               ChangeUiAction = this.ChangeUiToShiftStart,
               IsCandidate = IsMovingCandidate,
            },
            new OperationsData() {
               Description = Properties.Resources.frmSchichtSchieber_MoveStart,
               ChangeShiftsAction = ChangeShiftsStart,
               SelectDataFunction = this.m_manager.GetEintraegeByDateAndShiftStart,
               ChangeUiAction = this.ChangeUiToShiftStart,
               IsCandidate = IsChangeShiftStartCandidate,
            },
            new OperationsData() {
               Description = Properties.Resources.frmSchichtSchieber_MoveEndDescription,
               ChangeShiftsAction = ChangeShiftsEnd,
               SelectDataFunction = this.m_manager.GetEintraegeByDateAndShiftEnd,
               ChangeUiAction = this.ChangeUiToShiftEnd,
               IsCandidate = IsChangeShiftEndCandidate,
            }
         };

         this.cboOperation.DisplayMember = "Description";
         this.cboOperation.DataSource = data;
      }
      #endregion InitializeOperations -- method


      #region IsChangeShiftEndCandidate -- method
      private static bool IsChangeShiftEndCandidate(ts_DataDienstplanEintrag entry, long offset) {
         return true;
      }
      #endregion IsChangeShiftEndCandidate -- method


      #region IsChangeShiftStartCandidate -- method
      private static bool IsChangeShiftStartCandidate(ts_DataDienstplanEintrag entry, long offset) {
         return true;
      }
      #endregion IsChangeShiftStartCandidate -- method


      #region IsMovingCandidate -- method
      private static bool IsMovingCandidate(ts_DataDienstplanEintrag entry, long offset) {
         return true;
      }
      #endregion IsMovingCandidate -- method


      #region ChangeUiToShiftStart -- method
      private void ChangeUiToShiftStart() {
         this.lblNewValue.Text = Properties.Resources.frmSchichtSchieber_NewStartValueText;
         this.lblOldValue.Text = Properties.Resources.frmSchichtSchieber_OldStartValueText;
         this.dtpNewValue.Value = this.dtpOldValue.Value = this.m_referenceStartTime;
      }
      #endregion ChangeUiToShiftStart -- method


      #region ChangeUiToShiftEnd -- method
      private void ChangeUiToShiftEnd() {
         this.lblNewValue.Text = Properties.Resources.frmSchichtSchieber_NewEndValueText;
         this.lblOldValue.Text = Properties.Resources.frmSchichtSchieber_OldEndValueText;
         this.dtpNewValue.Value = this.dtpOldValue.Value = this.m_referenceEndTime;
      }
      #endregion ChangeUiToShiftEnd -- method


      #region btnOk_Click -- event receiver
      private void btnOk_Click(object sender, EventArgs e) {
         this.Shift();

         this.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.Close();
      }
      #endregion btnOk_Click -- event receiver


      #region btnCancel_Click -- event receiver
      private void btnCancel_Click(object sender, EventArgs e) {
         this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.Close();
      }
      #endregion btnCancel_Click -- event receiver


      #region chkAll_CheckedChanged -- event receiver
      private void chkAll_CheckedChanged(object sender, EventArgs e) {
         this.m_suspendCheckChangedEvent = true;

         if (this.chkAll.CheckState != CheckState.Indeterminate) {
            for (int i = 0; i < this.clbEmployees.Items.Count; i++) {
               this.clbEmployees.SetItemChecked(i, this.chkAll.Checked);
            }
         }

         this.m_suspendCheckChangedEvent = false;
      }
      #endregion chkAll_CheckedChanged -- event receiver


      #region clbEmployees_ItemCheck -- event receiver
      private void clbEmployees_ItemCheck(object sender, ItemCheckEventArgs e) {
         if (!this.m_suspendCheckChangedEvent) {
            this.m_suspendCheckChangedEvent = true;

            int checkedItemCount = this.clbEmployees.CheckedItems.Count;

            // Bestimme Aktion aufgrund vom späteren Zustand 
            // Daher x++ bzw. x--, weil noch nicht aktualisiert ist
            if (e.NewValue == CheckState.Checked) {
               checkedItemCount++;
            } else if (e.NewValue == CheckState.Unchecked) {
               checkedItemCount--;
            }


            if (checkedItemCount == 0) {
               this.chkAll.CheckState = CheckState.Unchecked;
            } else if (checkedItemCount == this.clbEmployees.Items.Count) {
               this.chkAll.CheckState = CheckState.Checked;
            } else {
               this.chkAll.CheckState = CheckState.Indeterminate;
            }

            this.m_suspendCheckChangedEvent = false;
         }
      }
      #endregion clbEmployees_ItemCheck -- event receiver


      #region GetCheckedEntries -- method
      private IList<ts_DataDienstplanEintrag> GetCheckedEntries() {
         var checkedEntries = new List<ts_DataDienstplanEintrag>( this.clbEmployees.CheckedIndices.Count );

         foreach (int i in this.clbEmployees.CheckedIndices) {
            checkedEntries.Add( this.m_dictEntries[this.m_contractMap[i].VertragsNr] );
         }

         return checkedEntries;
      }
      #endregion GetCheckedEntries -- method


      #region Shift -- method
      /// <summary>
      /// Führt das Schieben der Schichterarbeitszeiten in den Datenbestand hinein nach.
      /// </summary>
      private void Shift() {
         IList<ts_DataDienstplanEintrag> selectedEntries = this.GetCheckedEntries();

         System.Action<ts_DataDienstplanEintrag, Int64> op = ((OperationsData)cboOperation.SelectedItem).ChangeShiftsAction;
         long dateDistance = (this.dtpNewValue.Value - this.dtpOldValue.Value).Ticks;

         var task = new ForEachItemTask<ts_DataDienstplanEintrag, long>( selectedEntries, op, dateDistance );
         task.Run();

         this.m_manager.Save( selectedEntries.ToArray() );
      }
      #endregion Shift -- method


      #region Init -- method
      private void Init() {
         this.clbEmployees.Items.Clear();

         // The context map maps an index in the List of the CheckedListBox to its contract entry
         // We use this struct in order to avoid linear searching
         this.m_contractMap = new Dictionary<int, ts_DataPersContract>();
         this.m_dictEntries = new Dictionary<int, ts_DataDienstplanEintrag>();

         // Get operation specific data
         Func<DateTime, ts_DataDienstplanEintrag[]> selectOp = ((OperationsData)this.cboOperation.SelectedItem).SelectDataFunction;
         Func<ts_DataDienstplanEintrag, long, bool> isCandidate = ((OperationsData)this.cboOperation.SelectedItem).IsCandidate;
         long dateDistance = (this.dtpNewValue.Value - this.dtpOldValue.Value).Ticks;

         // now do the stuff
         foreach (var entry in selectOp( this.dtpOldValue.Value )) {
            if (isCandidate( entry, dateDistance )) {
               int clbItemIndex = this.clbEmployees.Items.Add( entry.Vertrag.PersonName, true );
               this.m_contractMap.Add( clbItemIndex, entry.Vertrag );
               this.m_dictEntries.Add( entry.VertragsNr, entry );
            }
         }
      }
      #endregion Init -- method


      #region MoveShifts -- method
      private static void MoveShifts(ts_DataDienstplanEintrag entry, long offset) {
         Assumes.NotNull( entry );

         var workShifts = entry.GetWorkShifts().Where(s => s.IsWorkingHour);

         foreach (WorkShift shift in workShifts) {
            shift.Start = shift.Start.Value.AddTicks( offset );
            shift.End = shift.End.Value.AddTicks( offset );
         }
      }
      #endregion MoveShifts -- method


      #region ChangeShiftsStart -- method
      private static void ChangeShiftsStart(ts_DataDienstplanEintrag dpe, long offset) {
         var firstShift = dpe.GetShiftWithEarliestStart();

         if (firstShift != null) {
            firstShift.StartValue = firstShift.StartValue.AddTicks( offset );
         }
      }
      #endregion ChangeShiftsStart -- method


      #region ChangeShiftsEnd -- method
      private static void ChangeShiftsEnd(ts_DataDienstplanEintrag dpe, long offset) {
         var workShift = dpe.GetShiftWithLatestEnd();

         if (workShift != null) {
            workShift.EndValue = workShift.EndValue.AddTicks( offset );
         }
      }
      #endregion ChangeShiftsEnd -- method


      #region cboOperation_SelectedIndexChanged -- event receiver
      private void cboOperation_SelectedIndexChanged(object sender, EventArgs e) {
         ((OperationsData)cboOperation.SelectedItem).ChangeUiAction();
         this.Init();
      }
      #endregion cboOperation_SelectedIndexChanged -- event receiver


      #region dtpOldValue_ValueChanged -- event receiver
      private void dtpOldValue_ValueChanged(object sender, EventArgs e) {
         this.Init();
      }
      #endregion dtpOldValue_ValueChanged -- event receiver


      #region dtpNewValue_ValueChanged -- event receiver
      private void dtpNewValue_ValueChanged(object sender, EventArgs e) {
         var uncheckedContracts = new HashSet<int>();
         for (int i = 0; i < this.clbEmployees.Items.Count; i++) {
            if (!this.clbEmployees.GetItemChecked( i )) {
               uncheckedContracts.Add( this.m_contractMap[i].VertragsNr );
            }
         }

         this.Init();

         for (int i = 0; i < this.clbEmployees.Items.Count; i++) {
            if (uncheckedContracts.Contains( this.m_contractMap[i].VertragsNr )) {
               this.clbEmployees.SetItemChecked( i, false );
            }
         }
      }
      #endregion dtpNewValue_ValueChanged -- event receiver


      #region OperationsData -- class
      private class OperationsData {
         public string Description { get; set; }
         public System.Action<ts_DataDienstplanEintrag, long> ChangeShiftsAction { get; set; }
         public Func<DateTime, ts_DataDienstplanEintrag[]> SelectDataFunction { get; set; }
         public System.Action ChangeUiAction { get; set; }
         public Func<ts_DataDienstplanEintrag, long, bool> IsCandidate { get; set; }
      }
      #endregion OperationsData -- class


      #region Windows Form Designer generated code

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing ) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmSchichtSchieber ) );
         this.dtpOldValue = new System.Windows.Forms.DateTimePicker();
         this.dtpNewValue = new System.Windows.Forms.DateTimePicker();
         this.clbEmployees = new System.Windows.Forms.CheckedListBox();
         this.btnOk = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.chkAll = new System.Windows.Forms.CheckBox();
         this.lblOldValue = new System.Windows.Forms.Label();
         this.lblNewValue = new System.Windows.Forms.Label();
         this.lblEmployees = new System.Windows.Forms.Label();
         this.lblOperation = new System.Windows.Forms.Label();
         this.cboOperation = new System.Windows.Forms.ComboBox();
         this.SuspendLayout();
         // 
         // dtpOldValue
         // 
         resources.ApplyResources( this.dtpOldValue, "dtpOldValue" );
         this.dtpOldValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtpOldValue.Name = "dtpOldValue";
         this.dtpOldValue.ShowUpDown = true;
         this.dtpOldValue.ValueChanged += new System.EventHandler( this.dtpOldValue_ValueChanged );
         // 
         // dtpNewValue
         // 
         resources.ApplyResources( this.dtpNewValue, "dtpNewValue" );
         this.dtpNewValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtpNewValue.Name = "dtpNewValue";
         this.dtpNewValue.ShowUpDown = true;
         this.dtpNewValue.ValueChanged += new System.EventHandler( this.dtpNewValue_ValueChanged );
         // 
         // clbEmployees
         // 
         resources.ApplyResources( this.clbEmployees, "clbEmployees" );
         this.clbEmployees.CheckOnClick = true;
         this.clbEmployees.FormattingEnabled = true;
         this.clbEmployees.Name = "clbEmployees";
         this.clbEmployees.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.clbEmployees_ItemCheck );
         // 
         // btnOk
         // 
         resources.ApplyResources( this.btnOk, "btnOk" );
         this.btnOk.Name = "btnOk";
         this.btnOk.UseVisualStyleBackColor = true;
         this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
         // 
         // btnCancel
         // 
         resources.ApplyResources( this.btnCancel, "btnCancel" );
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
         // 
         // chkAll
         // 
         resources.ApplyResources( this.chkAll, "chkAll" );
         this.chkAll.Name = "chkAll";
         this.chkAll.UseVisualStyleBackColor = true;
         this.chkAll.CheckedChanged += new System.EventHandler( this.chkAll_CheckedChanged );
         // 
         // lblOldValue
         // 
         resources.ApplyResources( this.lblOldValue, "lblOldValue" );
         this.lblOldValue.Name = "lblOldValue";
         // 
         // lblNewValue
         // 
         resources.ApplyResources( this.lblNewValue, "lblNewValue" );
         this.lblNewValue.Name = "lblNewValue";
         // 
         // lblEmployees
         // 
         resources.ApplyResources( this.lblEmployees, "lblEmployees" );
         this.lblEmployees.Name = "lblEmployees";
         // 
         // lblOperation
         // 
         resources.ApplyResources( this.lblOperation, "lblOperation" );
         this.lblOperation.Name = "lblOperation";
         // 
         // cboOperation
         // 
         this.cboOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboOperation.FormattingEnabled = true;
         resources.ApplyResources( this.cboOperation, "cboOperation" );
         this.cboOperation.Name = "cboOperation";
         this.cboOperation.SelectedIndexChanged += new System.EventHandler( this.cboOperation_SelectedIndexChanged );
         // 
         // frmSchichtSchieber
         // 
         this.AcceptButton = this.btnOk;
         resources.ApplyResources( this, "$this" );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.btnCancel;
         this.Controls.Add( this.clbEmployees );
         this.Controls.Add( this.cboOperation );
         this.Controls.Add( this.lblOperation );
         this.Controls.Add( this.lblEmployees );
         this.Controls.Add( this.lblNewValue );
         this.Controls.Add( this.lblOldValue );
         this.Controls.Add( this.chkAll );
         this.Controls.Add( this.btnCancel );
         this.Controls.Add( this.btnOk );
         this.Controls.Add( this.dtpNewValue );
         this.Controls.Add( this.dtpOldValue );
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmSchichtSchieber";
         this.ShowInTaskbar = false;
         this.ResumeLayout( false );
         this.PerformLayout();
      }

      private System.Windows.Forms.DateTimePicker dtpOldValue;
      private System.Windows.Forms.DateTimePicker dtpNewValue;
      private System.Windows.Forms.CheckedListBox clbEmployees;
      private System.Windows.Forms.Button btnOk;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.CheckBox chkAll;
      private System.Windows.Forms.Label lblOldValue;
      private System.Windows.Forms.Label lblNewValue;
      private System.Windows.Forms.Label lblEmployees;
      private System.Windows.Forms.Label lblOperation;
      private System.Windows.Forms.ComboBox cboOperation;
      #endregion
   }
}
