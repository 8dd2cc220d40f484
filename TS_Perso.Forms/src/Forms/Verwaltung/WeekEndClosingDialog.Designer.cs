namespace Jalbeno.Perso.Forms.Verwaltung
{
    partial class WeekEndClosingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeekEndClosingDialog));
            this.btnAbschliessen = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblOpenModeCaption = new System.Windows.Forms.Label();
            this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fgDepartments = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.chkEnableOpenModus = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.kwMonthPicker1 = new Jalbeno.Framework.Forms.KWMonthPicker();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgDepartments)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAbschliessen
            // 
            resources.ApplyResources(this.btnAbschliessen, "btnAbschliessen");
            this.btnAbschliessen.Name = "btnAbschliessen";
            this.btnAbschliessen.UseVisualStyleBackColor = true;
            this.btnAbschliessen.Click += new System.EventHandler(this.btnAbschliessen_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblOpenModeCaption);
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Controls.Add(this.pbIcon);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblOpenModeCaption
            // 
            resources.ApplyResources(this.lblOpenModeCaption, "lblOpenModeCaption");
            this.lblOpenModeCaption.Name = "lblOpenModeCaption";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // fgDepartments
            // 
            this.fgDepartments.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fgDepartments, "fgDepartments");
            this.fgDepartments.AutoGenerateColumns = false;
            this.fgDepartments.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fgDepartments.ExtendLastCol = true;
            this.fgDepartments.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fgDepartments.Name = "fgDepartments";
            this.fgDepartments.Rows.Count = 0;
            this.fgDepartments.Rows.DefaultSize = 19;
            this.fgDepartments.Rows.Fixed = 0;
            this.fgDepartments.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.fgDepartments.StyleInfo = resources.GetString("fgDepartments.StyleInfo");
            this.fgDepartments.CellChecked += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgDepartments_CellChecked);
            // 
            // chkEnableOpenModus
            // 
            resources.ApplyResources(this.chkEnableOpenModus, "chkEnableOpenModus");
            this.chkEnableOpenModus.Name = "chkEnableOpenModus";
            this.chkEnableOpenModus.UseVisualStyleBackColor = true;
            this.chkEnableOpenModus.CheckedChanged += new System.EventHandler(this.chkEnableOpenModus_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // kwMonthPicker1
            // 
            this.kwMonthPicker1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kwMonthPicker1, "kwMonthPicker1");
            this.kwMonthPicker1.Name = "kwMonthPicker1";
            this.kwMonthPicker1.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Week;
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // WeekEndClosingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.kwMonthPicker1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkEnableOpenModus);
            this.Controls.Add(this.fgDepartments);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.btnAbschliessen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WeekEndClosingDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmVarianten_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WeekEndClosingDialog_HelpRequested);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgDepartments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnAbschliessen;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private C1.Win.C1FlexGrid.C1FlexGrid fgDepartments;
        private System.Windows.Forms.CheckBox chkEnableOpenModus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOpenModeCaption;
        private System.Windows.Forms.Button btnOpen;
        private Jalbeno.Framework.Forms.KWMonthPicker kwMonthPicker1;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
    }
}
