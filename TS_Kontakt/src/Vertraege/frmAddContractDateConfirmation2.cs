/*
 * Declares the dialog's controls and builds them in InitializeComponent, which wires OK, Cancel,
 * the select-all link and the Load handler. The filter combos and checkbox get their change
 * handlers later, in the Load handler. Text, size and position come from the form's resources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Tools.Extensions;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Vertraege
{
    public partial class frmAddContractDateConfirmation2 : Form
    {
        /// <summary>
        /// Nothing is added to this container in InitializeComponent, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDescription;
        /// <summary>
        /// The five columns run date, note, type, status, source; LoadData adds sub-items in that
        /// same order, so the two must change together.
        /// </summary>
        private System.Windows.Forms.ListView lvDates;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colNote;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.LinkLabel lblSelectAll;
        private System.Windows.Forms.Label lblSeason;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// An empty selection is allowed and means all roles in GetRoleFilter.
        /// </summary>
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboRoles;
        /// <summary>
        /// An empty selection is allowed and means no season period filter.
        /// </summary>
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboSeasons;
        /// <summary>
        /// Source column tells cast rows, which become new contract dates on OK, from existing
        /// contract dates.
        /// </summary>
        private System.Windows.Forms.ColumnHeader colSource;
        /// <summary>
        /// This starts checked, so the first load hides confirmed contract dates; it never filters
        /// cast rows.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowUnconfirmedOnly;
        /// <summary>
        /// UpdateStatus overwrites this text with the item count after each reload.
        /// </summary>
        private System.Windows.Forms.Label lblStatus;

        /// <summary>
        /// Disposes only the designer-owned components container; the list view, combos and buttons
        /// are disposed through the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs from the constructor before the two list view groups are added;
        /// resources.ApplyResources sets text, size and position per culture, so layout lives in
        /// the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddContractDateConfirmation2));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lvDates = new System.Windows.Forms.ListView();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colNote = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colSource = new System.Windows.Forms.ColumnHeader();
            this.lblSelectAll = new System.Windows.Forms.LinkLabel();
            this.lblSeason = new System.Windows.Forms.Label();
            this.lblRole = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkShowUnconfirmedOnly = new System.Windows.Forms.CheckBox();
            this.cboRoles = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.cboSeasons = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lvDates
            // 
            resources.ApplyResources(this.lvDates, "lvDates");
            this.lvDates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colNote,
            this.colType,
            this.colStatus,
            this.colSource});
            this.lvDates.FullRowSelect = true;
            this.lvDates.Name = "lvDates";
            this.lvDates.UseCompatibleStateImageBehavior = false;
            this.lvDates.View = System.Windows.Forms.View.Details;
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            // 
            // colSource
            // 
            resources.ApplyResources(this.colSource, "colSource");
            // 
            // lblSelectAll
            // 
            resources.ApplyResources(this.lblSelectAll, "lblSelectAll");
            this.lblSelectAll.Name = "lblSelectAll";
            this.lblSelectAll.TabStop = true;
            this.lblSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSelectAll_LinkClicked);
            // 
            // lblSeason
            // 
            resources.ApplyResources(this.lblSeason, "lblSeason");
            this.lblSeason.Name = "lblSeason";
            // 
            // lblRole
            // 
            resources.ApplyResources(this.lblRole, "lblRole");
            this.lblRole.Name = "lblRole";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkShowUnconfirmedOnly);
            this.groupBox1.Controls.Add(this.cboRoles);
            this.groupBox1.Controls.Add(this.cboSeasons);
            this.groupBox1.Controls.Add(this.lblSeason);
            this.groupBox1.Controls.Add(this.lblRole);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkShowUnconfirmedOnly
            // 
            resources.ApplyResources(this.chkShowUnconfirmedOnly, "chkShowUnconfirmedOnly");
            this.chkShowUnconfirmedOnly.Checked = true;
            this.chkShowUnconfirmedOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowUnconfirmedOnly.Name = "chkShowUnconfirmedOnly";
            this.chkShowUnconfirmedOnly.UseVisualStyleBackColor = true;
            // 
            // cboRoles
            // 
            this.cboRoles.AllowNull = true;
            resources.ApplyResources(this.cboRoles, "cboRoles");
            this.cboRoles.AutoComplete = false;
            this.cboRoles.AutoDropdown = false;
            this.cboRoles.BackColorEven = System.Drawing.Color.White;
            this.cboRoles.BackColorOdd = System.Drawing.Color.White;
            this.cboRoles.ColumnWidthDefault = 75;
            this.cboRoles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboRoles.ExtendLastColumn = false;
            this.cboRoles.FormattingEnabled = true;
            this.cboRoles.LinkedColumnIndex = 0;
            this.cboRoles.LinkedTextBox = null;
            this.cboRoles.Name = "cboRoles";
            this.cboRoles.NoAutoCompleteEvent = false;
            // 
            // cboSeasons
            // 
            this.cboSeasons.AllowNull = true;
            this.cboSeasons.AutoComplete = false;
            this.cboSeasons.AutoDropdown = false;
            this.cboSeasons.BackColorEven = System.Drawing.Color.White;
            this.cboSeasons.BackColorOdd = System.Drawing.Color.White;
            this.cboSeasons.ColumnWidthDefault = 75;
            this.cboSeasons.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboSeasons.ExtendLastColumn = false;
            this.cboSeasons.FormattingEnabled = true;
            this.cboSeasons.LinkedColumnIndex = 0;
            this.cboSeasons.LinkedTextBox = null;
            resources.ApplyResources(this.cboSeasons, "cboSeasons");
            this.cboSeasons.Name = "cboSeasons";
            this.cboSeasons.NoAutoCompleteEvent = false;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // frmAddContractDateConfirmation2
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblSelectAll);
            this.Controls.Add(this.lvDates);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAddContractDateConfirmation2";
            this.Load += new System.EventHandler(this.frmAddContractDate_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
