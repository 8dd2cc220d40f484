namespace Jalbeno.Kontakt.Contracts
{
    partial class MatchedTemplateDatesDialog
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchedTemplateDatesDialog));
            this.dcgActivityDates = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpActivityDates = new System.Windows.Forms.TabPage();
            this.tpSimpleDates = new System.Windows.Forms.TabPage();
            this.dcgSimpleDates = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.fgData = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dcgActivityDates)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpActivityDates.SuspendLayout();
            this.tpSimpleDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dcgSimpleDates)).BeginInit();
            this.dcgSimpleDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).BeginInit();
            this.SuspendLayout();
            // 
            // dcgActivityDates
            // 
            this.dcgActivityDates.AllowDelete = true;
            this.dcgActivityDates.AllowFiltering = false;
            this.dcgActivityDates.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            resources.ApplyResources(this.dcgActivityDates, "dcgActivityDates");
            this.dcgActivityDates.EnableCursor = false;
            this.dcgActivityDates.EnableDefaultCancelDialog = false;
            this.dcgActivityDates.EnableSmartSave = false;
            this.dcgActivityDates.HighLightRowAlways = false;
            this.dcgActivityDates.IsMenuVisible = false;
            this.dcgActivityDates.Name = "dcgActivityDates";
            this.dcgActivityDates.PrintOptions = null;
            this.dcgActivityDates.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.dcgActivityDates.ShowPrintButton = false;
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
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpActivityDates);
            this.tabControl.Controls.Add(this.tpSimpleDates);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpActivityDates
            // 
            this.tpActivityDates.Controls.Add(this.dcgActivityDates);
            resources.ApplyResources(this.tpActivityDates, "tpActivityDates");
            this.tpActivityDates.Name = "tpActivityDates";
            this.tpActivityDates.UseVisualStyleBackColor = true;
            // 
            // tpSimpleDates
            // 
            this.tpSimpleDates.Controls.Add(this.dcgSimpleDates);
            resources.ApplyResources(this.tpSimpleDates, "tpSimpleDates");
            this.tpSimpleDates.Name = "tpSimpleDates";
            this.tpSimpleDates.UseVisualStyleBackColor = true;
            // 
            // dcgSimpleDates
            // 
            this.dcgSimpleDates.AllowDelete = true;
            this.dcgSimpleDates.AllowFiltering = false;
            this.dcgSimpleDates.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgSimpleDates.Controls.Add(this.fgData);
            resources.ApplyResources(this.dcgSimpleDates, "dcgSimpleDates");
            this.dcgSimpleDates.EnableCursor = false;
            this.dcgSimpleDates.EnableDefaultCancelDialog = false;
            this.dcgSimpleDates.EnableSmartSave = false;
            this.dcgSimpleDates.HighLightRowAlways = false;
            this.dcgSimpleDates.IsMenuVisible = false;
            this.dcgSimpleDates.Name = "dcgSimpleDates";
            this.dcgSimpleDates.PrintOptions = null;
            this.dcgSimpleDates.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.dcgSimpleDates.ShowPrintButton = false;
            // 
            // fgData
            // 
            this.fgData.AllowDelete = true;
            this.fgData.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgData, "fgData");
            this.fgData.ExtendLastCol = true;
            this.fgData.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.fgData.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.fgData.Name = "fgData";
            this.fgData.ParentGrid = null;
            this.fgData.Rows.Count = 1;
            this.fgData.Rows.DefaultSize = 20;
            this.fgData.ShowCursor = true;
            this.fgData.ShowErrors = true;
            this.fgData.StyleInfo = resources.GetString("fgData.StyleInfo");
            this.fgData.UseExtendedMultiSelection = false;
            // 
            // MatchedTemplateDatesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "MatchedTemplateDatesDialog";
            this.Load += new System.EventHandler(this.MatchedTemplateDatesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dcgActivityDates)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpActivityDates.ResumeLayout(false);
            this.tpSimpleDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dcgSimpleDates)).EndInit();
            this.dcgSimpleDates.ResumeLayout(false);
            this.dcgSimpleDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgActivityDates;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpActivityDates;
        private System.Windows.Forms.TabPage tpSimpleDates;
        private Jalbeno.Core.Forms.ctrlDataClassGrid dcgSimpleDates;
        private Jalbeno.Framework.Forms.FlexGridEx fgData;
    }
}
