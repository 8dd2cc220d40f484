namespace Jalbeno.Order.Forms
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Windows.Forms;
    using global::System.Xml;
    using Jalbeno.Core;
    using Jalbeno.Core.Forms;
    using Jalbeno.Framework.Forms;

    using global::Jalbeno.Core.Forms.Grid;
    using S = global::Jalbeno.Order.Forms.Properties.Resources;



    public partial class CashFundsManagementView
    {
        ///<summary>
        ///Erforderliche Designervariable.
        ///</summary>
        private IContainer components  = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.scFilterData = new System.Windows.Forms.SplitContainer();
            this.cboPeriods = new DevExpress.XtraEditors.LookUpEdit();
            this.extendedPeriodPicker = new Jalbeno.Core.Forms.ExtendedPeriodPicker();
            this.lblUser = new System.Windows.Forms.Label();
            this.cboUser = new DevExpress.XtraEditors.LookUpEdit();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.cboCostCenter = new DevExpress.XtraEditors.LookUpEdit();
            this.lblClearFilter = new System.Windows.Forms.LinkLabel();
            this.chkWithInactive = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.dcgCashFunds = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            ((System.ComponentModel.ISupportInitialize)(this.scFilterData)).BeginInit();
            this.scFilterData.Panel1.SuspendLayout();
            this.scFilterData.Panel2.SuspendLayout();
            this.scFilterData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriods.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgCashFunds)).BeginInit();
            this.SuspendLayout();

            //
            // scFilterData
            //
            this.scFilterData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scFilterData.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scFilterData.Location = new System.Drawing.Point(0, 0);
            this.scFilterData.Name = "scFilterData";
            //
            // scFilterData.Panel1
            //
            this.scFilterData.Panel1.Controls.Add(this.cboPeriods);
            this.scFilterData.Panel1.Controls.Add(this.extendedPeriodPicker);
            this.scFilterData.Panel1.Controls.Add(this.lblUser);
            this.scFilterData.Panel1.Controls.Add(this.cboUser);
            this.scFilterData.Panel1.Controls.Add(this.lblOrderNo);
            this.scFilterData.Panel1.Controls.Add(this.txtOrderNo);
            this.scFilterData.Panel1.Controls.Add(this.lblCostCenter);
            this.scFilterData.Panel1.Controls.Add(this.cboCostCenter);
            this.scFilterData.Panel1.Controls.Add(this.lblClearFilter);
            this.scFilterData.Panel1.Controls.Add(this.chkWithInactive);
            this.scFilterData.Panel1.Controls.Add(this.btnOk);
            //
            // scFilterData.Panel2
            //
            this.scFilterData.Panel2.Controls.Add(this.dcgCashFunds);
            this.scFilterData.Size = new System.Drawing.Size(500, 400);
            this.scFilterData.SplitterDistance = 106;
            this.scFilterData.SplitterWidth = 1;
            this.scFilterData.TabIndex = 3;

            //
            // cboPeriods
            //
            this.cboPeriods.Location = new System.Drawing.Point(391, 31);
            this.cboPeriods.Name = "cboPeriods";
            this.cboPeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                this.cboPeriods.Size = new System.Drawing.Size(100, 20);
                this.cboPeriods.TabIndex = 15;
                this.cboPeriods.EditValueChanged += new System.EventHandler(this.cboPeriods_EditValueChanged);
                //
                // extendedPeriodPicker
                //
                this.extendedPeriodPicker.AllowNullValue = true;
                this.extendedPeriodPicker.Location = new System.Drawing.Point(87, 30);
                this.extendedPeriodPicker.Name = "extendedPeriodPicker";
                this.extendedPeriodPicker.ShowMonthItems = false;
                this.extendedPeriodPicker.ShowSeasonItems = false;
                this.extendedPeriodPicker.ShowWeekItems = false;
                this.extendedPeriodPicker.TabIndex = 14;
                //
                // lblUser
                //
                this.lblUser.AutoSize = true;
                this.lblUser.Location = new System.Drawing.Point(350, 34);
                this.lblUser.Name = "lblUser";
                this.lblUser.Size = new System.Drawing.Size(35, 13);
                this.lblUser.TabIndex = 13;
                this.lblUser.Text = "label1";
                //
                // cboUser
                //
                this.cboUser.Location = new System.Drawing.Point(391, 7);
                this.cboUser.Name = "cboUser";
                this.cboUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUser.Properties.NullText = "label1";
                this.cboUser.Size = new System.Drawing.Size(100, 20);
                this.cboUser.TabIndex = 12;
                //
                // lblOrderNo
                //
                this.lblOrderNo.AutoSize = true;
                this.lblOrderNo.Location = new System.Drawing.Point(8, 59);
                this.lblOrderNo.Name = "lblOrderNo";
                this.lblOrderNo.Size = new System.Drawing.Size(73, 13);
                this.lblOrderNo.TabIndex = 11;
                this.lblOrderNo.Text = "Auftragsnummer:";
                //
                // txtOrderNo
                //
                this.txtOrderNo.Location = new System.Drawing.Point(87, 56);
                this.txtOrderNo.Name = "txtOrderNo";
                this.txtOrderNo.Size = new System.Drawing.Size(100, 20);
                this.txtOrderNo.TabIndex = 10;
                //
                // lblCostCenter
                //
                this.lblCostCenter.AutoSize = true;
                this.lblCostCenter.Location = new System.Drawing.Point(8, 34);
                this.lblCostCenter.Name = "lblCostCenter";
                this.lblCostCenter.Size = new System.Drawing.Size(52, 13);
                this.lblCostCenter.TabIndex = 9;
                this.lblCostCenter.Text = "Kostenstelle:";
                //
                // cboCostCenter
                //
                this.cboCostCenter.Location = new System.Drawing.Point(87, 7);
                this.cboCostCenter.Name = "cboCostCenter";
                this.cboCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboCostCenter.Properties.NullText = "Kostenstelle:";
                this.cboCostCenter.Size = new System.Drawing.Size(150, 20);
                this.cboCostCenter.TabIndex = 8;
                //
                // lblClearFilter
                //
                this.lblClearFilter.AutoSize = true;
                this.lblClearFilter.Location = new System.Drawing.Point(109, 82);
                this.lblClearFilter.Name = "lblClearFilter";
                this.lblClearFilter.Size = new System.Drawing.Size(57, 13);
                this.lblClearFilter.TabIndex = 7;
                this.lblClearFilter.TabStop = true;
                this.lblClearFilter.Text = "Filter löschen";
                this.lblClearFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblClearFilter_LinkClicked);
                //
                // chkWithInactive
                //
                this.chkWithInactive.AutoSize = true;
                this.chkWithInactive.Location = new System.Drawing.Point(313, 81);
                this.chkWithInactive.Name = "chkWithInactive";
                this.chkWithInactive.Size = new System.Drawing.Size(147, 18);
                this.chkWithInactive.TabIndex = 5;
                this.chkWithInactive.Text = "auch deaktivierte anzeigen";
                this.chkWithInactive.UseVisualStyleBackColor = true;
                //
                // btnOk
                //
                this.btnOk.Location = new System.Drawing.Point(8, 77);
                this.btnOk.Name = "btnOk";
                this.btnOk.Size = new System.Drawing.Size(75, 23);
                this.btnOk.TabIndex = 4;
                this.btnOk.Text = "OK";
                this.btnOk.UseVisualStyleBackColor = true;
                this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

            // 
            // dcgCashFunds
            // 
            this.dcgCashFunds.AllowDelete = true;
            this.dcgCashFunds.AllowFiltering = false;
            this.dcgCashFunds.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgCashFunds.AllowSorting = true;
            this.dcgCashFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dcgCashFunds.EnableCursor = false;
            this.dcgCashFunds.EnableDefaultCancelDialog = false;
            this.dcgCashFunds.EnableSmartSave = false;
            this.dcgCashFunds.ExtendColumnNumber = -1;
            this.dcgCashFunds.ExtendLastColumn = false;
            this.dcgCashFunds.HighLightRowAlways = false;
            this.dcgCashFunds.IsMenuVisible = false;
            this.dcgCashFunds.Location = new System.Drawing.Point(0, 0);
            this.dcgCashFunds.Name = "dcgCashFunds";
            this.dcgCashFunds.PrintOptions = null;
            this.dcgCashFunds.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dcgCashFunds.ShowDataContextMenueInEmptyAre = false;
            this.dcgCashFunds.ShowPrintButton = false;
            this.dcgCashFunds.Size = new System.Drawing.Size(500, 293);
            this.dcgCashFunds.TabIndex = 2;

            //
            // CashFundsManagementView
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scFilterData);
            this.Name = "CashFundsManagementView";
            this.Size = new System.Drawing.Size(500, 400);
            this.Load += new System.EventHandler(this.CashFundsManagementView_Load);
            this.scFilterData.Panel1.ResumeLayout(false);
            this.scFilterData.Panel1.PerformLayout();
            this.scFilterData.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFilterData)).EndInit();
            this.scFilterData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriods.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcgCashFunds)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private SplitContainer scFilterData;
        private ctrlDataClassGrid dcgCashFunds;
        private LinkLabel lblClearFilter;
        private CheckBox chkWithInactive;
        private Button btnOk;
        private Label lblUser;
        private DevExpress.XtraEditors.LookUpEdit cboUser;
        private Label lblOrderNo;
        private TextBox txtOrderNo;
        private Label lblCostCenter;
        private DevExpress.XtraEditors.LookUpEdit cboCostCenter;
        private DevExpress.XtraEditors.LookUpEdit cboPeriods;
        private ExtendedPeriodPicker extendedPeriodPicker;
    }
}
