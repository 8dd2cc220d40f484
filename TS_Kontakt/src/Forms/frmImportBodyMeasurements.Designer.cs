namespace Jalbeno.Kontakt.Forms
{
    partial class frmImportBodyMeasurements
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportBodyMeasurements));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.btnImport = new System.Windows.Forms.Button();
            this.splitButtonData = new System.Windows.Forms.SplitContainer();
            this.btnSave = new System.Windows.Forms.Button();
            this.btlFile = new System.Windows.Forms.Button();
            this.splitGrids = new System.Windows.Forms.SplitContainer();
            this.cboPers2 = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.splitButtonData.Panel1.SuspendLayout();
            this.splitButtonData.Panel2.SuspendLayout();
            this.splitButtonData.SuspendLayout();
            this.splitGrids.Panel1.SuspendLayout();
            this.splitGrids.Panel2.SuspendLayout();
            this.splitGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.Name = "dataGridView2";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.button2_Click);
            // 
            // splitButtonData
            // 
            resources.ApplyResources(this.splitButtonData, "splitButtonData");
            this.splitButtonData.Name = "splitButtonData";
            // 
            // splitButtonData.Panel1
            // 
            this.splitButtonData.Panel1.Controls.Add(this.btnSave);
            this.splitButtonData.Panel1.Controls.Add(this.btlFile);
            this.splitButtonData.Panel1.Controls.Add(this.btnImport);
            this.splitButtonData.Panel1.Controls.Add(this.textBox1);
            // 
            // splitButtonData.Panel2
            // 
            this.splitButtonData.Panel2.Controls.Add(this.splitGrids);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btlFile
            // 
            resources.ApplyResources(this.btlFile, "btlFile");
            this.btlFile.Name = "btlFile";
            this.btlFile.UseVisualStyleBackColor = true;
            this.btlFile.Click += new System.EventHandler(this.btlFile_Click);
            // 
            // splitGrids
            // 
            resources.ApplyResources(this.splitGrids, "splitGrids");
            this.splitGrids.Name = "splitGrids";
            // 
            // splitGrids.Panel1
            // 
            this.splitGrids.Panel1.Controls.Add(this.cboPers2);
            this.splitGrids.Panel1.Controls.Add(this.fg);
            // 
            // splitGrids.Panel2
            // 
            this.splitGrids.Panel2.Controls.Add(this.dataGridView2);
            // 
            // cboPers2
            // 
            this.cboPers2.AllowNull = true;
            this.cboPers2.AutoComplete = false;
            this.cboPers2.AutoDropdown = false;
            this.cboPers2.BackColorEven = System.Drawing.Color.White;
            this.cboPers2.BackColorOdd = System.Drawing.Color.White;
            this.cboPers2.BackColorProperty = "";
            this.cboPers2.ColumnNames = "";
            this.cboPers2.ColumnWidthDefault = 75;
            this.cboPers2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboPers2.ExtendLastColumn = false;
            this.cboPers2.FormattingEnabled = true;
            this.cboPers2.LinkedColumnIndex = 0;
            this.cboPers2.LinkedTextBox = null;
            resources.ApplyResources(this.cboPers2, "cboPers2");
            this.cboPers2.Name = "cboPers2";
            this.cboPers2.NoAutoCompleteEvent = false;
            this.cboPers2.NullString = "";
            // 
            // fg
            // 
            this.fg.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fg, "fg");
            this.fg.Name = "fg";
            this.fg.Rows.Count = 0;
            this.fg.Rows.DefaultSize = 17;
            this.fg.Rows.Fixed = 0;
            this.fg.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.fg.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.fg_ValidateEdit);
            this.fg.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_SetupEditor);
            // 
            // frmImportBodyMeasurements
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitButtonData);
            this.Name = "frmImportBodyMeasurements";
            this.Load += new System.EventHandler(this.frmImportBodyMeasurements_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.splitButtonData.Panel1.ResumeLayout(false);
            this.splitButtonData.Panel1.PerformLayout();
            this.splitButtonData.Panel2.ResumeLayout(false);
            this.splitButtonData.ResumeLayout(false);
            this.splitGrids.Panel1.ResumeLayout(false);
            this.splitGrids.Panel2.ResumeLayout(false);
            this.splitGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.SplitContainer splitButtonData;
        private System.Windows.Forms.SplitContainer splitGrids;
        private System.Windows.Forms.Button btlFile;
        private System.Windows.Forms.Button btnSave;
        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboPers2;
    }
}
