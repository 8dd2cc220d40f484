namespace Jalbeno.Kontakt.Vertraege.Pages
{
    partial class RolesAndDatesPage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RolesAndDatesPage));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgContractRole = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.tsRoles = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnAddRole = new System.Windows.Forms.ToolStripButton();
            this.tsbtnEditRole = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeleteRole = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPerformanceNotes = new System.Windows.Forms.Label();
            this.txtRehearsalNotes = new System.Windows.Forms.TextBox();
            this.txtPerformanceNotes = new System.Windows.Forms.TextBox();
            this.lblRehearsalNotes = new System.Windows.Forms.Label();
            this.fgTermine = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.bsTermine = new System.Windows.Forms.BindingSource(this.components);
            this.tsDates = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnAddContractDate = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbtnEditContractDate = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSaveContractDate = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeleteContractDate = new System.Windows.Forms.ToolStripButton();
            this.tsbtnContractDatePostpone = new System.Windows.Forms.ToolStripButton();
            this.splitMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bsContractDetail = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgContractRole)).BeginInit();
            this.tsRoles.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgTermine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTermine)).BeginInit();
            this.tsDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsContractDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgContractRole);
            this.splitContainer1.Panel1.Controls.Add(this.tsRoles);
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.fgTermine);
            this.splitContainer1.Panel2.Controls.Add(this.tsDates);
            // 
            // dgContractRole
            // 
            this.dgContractRole.AllowDelete = true;
            this.dgContractRole.AllowFiltering = false;
            this.dgContractRole.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dgContractRole.AllowSorting = true;
            resources.ApplyResources(this.dgContractRole, "dgContractRole");
            this.dgContractRole.EnableCursor = false;
            this.dgContractRole.EnableDefaultCancelDialog = false;
            this.dgContractRole.EnableSmartSave = false;
            this.dgContractRole.HighLightRowAlways = false;
            this.dgContractRole.IsMenuVisible = false;
            this.dgContractRole.Name = "dgContractRole";
            this.dgContractRole.PrintOptions = null;
            this.dgContractRole.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dgContractRole.ShowDataContextMenueInEmptyAre = false;
            this.dgContractRole.ShowPrintButton = false;
            this.dgContractRole.SelectedDataChanged += new System.EventHandler(this.dgContractRole_SelectedDataChanged);
            // 
            // tsRoles
            // 
            this.tsRoles.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRoles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbtnAddRole,
            this.tsbtnEditRole,
            this.tsbtnDeleteRole});
            resources.ApplyResources(this.tsRoles, "tsRoles");
            this.tsRoles.Name = "tsRoles";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tsbtnAddRole
            // 
            this.tsbtnAddRole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnAddRole, "tsbtnAddRole");
            this.tsbtnAddRole.Name = "tsbtnAddRole";
            this.tsbtnAddRole.Click += new System.EventHandler(this.btnAddRole_Click);
            // 
            // tsbtnEditRole
            // 
            this.tsbtnEditRole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnEditRole, "tsbtnEditRole");
            this.tsbtnEditRole.Name = "tsbtnEditRole";
            this.tsbtnEditRole.Click += new System.EventHandler(this.btnEditRole_Click);
            // 
            // tsbtnDeleteRole
            // 
            this.tsbtnDeleteRole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnDeleteRole, "tsbtnDeleteRole");
            this.tsbtnDeleteRole.Name = "tsbtnDeleteRole";
            this.tsbtnDeleteRole.Click += new System.EventHandler(this.btnDeleteRole_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPerformanceNotes, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRehearsalNotes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPerformanceNotes, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblRehearsalNotes, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblPerformanceNotes
            // 
            resources.ApplyResources(this.lblPerformanceNotes, "lblPerformanceNotes");
            this.lblPerformanceNotes.Name = "lblPerformanceNotes";
            // 
            // txtRehearsalNotes
            // 
            resources.ApplyResources(this.txtRehearsalNotes, "txtRehearsalNotes");
            this.txtRehearsalNotes.Name = "txtRehearsalNotes";
            this.txtRehearsalNotes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtRehearsalNotes_MouseDoubleClick);
            // 
            // txtPerformanceNotes
            // 
            resources.ApplyResources(this.txtPerformanceNotes, "txtPerformanceNotes");
            this.txtPerformanceNotes.Name = "txtPerformanceNotes";
            this.txtPerformanceNotes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtPerformanceNotes_MouseDoubleClick);
            // 
            // lblRehearsalNotes
            // 
            resources.ApplyResources(this.lblRehearsalNotes, "lblRehearsalNotes");
            this.lblRehearsalNotes.Name = "lblRehearsalNotes";
            // 
            // fgTermine
            // 
            this.fgTermine.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgTermine, "fgTermine");
            this.fgTermine.DataSource = this.bsTermine;
            this.fgTermine.ExtendLastCol = true;
            this.fgTermine.Name = "fgTermine";
            this.fgTermine.Rows.Count = 1;
            this.fgTermine.Rows.DefaultSize = 17;
            this.fgTermine.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgTermine_BeforeRowColChange);
            this.fgTermine.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.fgTermine_GetUnboundValue);
            this.fgTermine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fgTermine_KeyDown);
            // 
            // tsDates
            // 
            this.tsDates.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDates.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.tsbtnAddContractDate,
            this.tsbtnEditContractDate,
            this.tsbtnSaveContractDate,
            this.tsbtnDeleteContractDate,
            this.tsbtnContractDatePostpone});
            resources.ApplyResources(this.tsDates, "tsDates");
            this.tsDates.Name = "tsDates";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // tsbtnAddContractDate
            // 
            this.tsbtnAddContractDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnAddContractDate, "tsbtnAddContractDate");
            this.tsbtnAddContractDate.Name = "tsbtnAddContractDate";
            // 
            // tsbtnEditContractDate
            // 
            this.tsbtnEditContractDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnEditContractDate, "tsbtnEditContractDate");
            this.tsbtnEditContractDate.Name = "tsbtnEditContractDate";
            this.tsbtnEditContractDate.Click += new System.EventHandler(this.btnEditContractDate_Click);
            // 
            // tsbtnSaveContractDate
            // 
            this.tsbtnSaveContractDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnSaveContractDate, "tsbtnSaveContractDate");
            this.tsbtnSaveContractDate.Name = "tsbtnSaveContractDate";
            this.tsbtnSaveContractDate.Click += new System.EventHandler(this.tsbtnSaveContractDate_Click);
            // 
            // tsbtnDeleteContractDate
            // 
            this.tsbtnDeleteContractDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnDeleteContractDate, "tsbtnDeleteContractDate");
            this.tsbtnDeleteContractDate.Name = "tsbtnDeleteContractDate";
            this.tsbtnDeleteContractDate.Click += new System.EventHandler(this.btnDeleteContractDate_Click);
            // 
            // tsbtnContractDatePostpone
            // 
            this.tsbtnContractDatePostpone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnContractDatePostpone, "tsbtnContractDatePostpone");
            this.tsbtnContractDatePostpone.Name = "tsbtnContractDatePostpone";
            this.tsbtnContractDatePostpone.Click += new System.EventHandler(this.btnContractDatePostpone_Click);
            // 
            // splitMenuStrip
            // 
            this.splitMenuStrip.Name = "splitMenuStrip";
            resources.ApplyResources(this.splitMenuStrip, "splitMenuStrip");
            // 
            // RolesAndDatesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RolesAndDatesPage";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgContractRole)).EndInit();
            this.tsRoles.ResumeLayout(false);
            this.tsRoles.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgTermine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTermine)).EndInit();
            this.tsDates.ResumeLayout(false);
            this.tsDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsContractDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private C1.Win.C1FlexGrid.C1FlexGrid fgTermine;
        private System.Windows.Forms.BindingSource bsTermine;
        private System.Windows.Forms.TextBox txtPerformanceNotes;
        private System.Windows.Forms.Label lblRehearsalNotes;
        private System.Windows.Forms.TextBox txtRehearsalNotes;
        private System.Windows.Forms.Label lblPerformanceNotes;
        private System.Windows.Forms.BindingSource bsContractDetail;
        private System.Windows.Forms.ContextMenuStrip splitMenuStrip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStrip tsRoles;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbtnAddRole;
        private System.Windows.Forms.ToolStripButton tsbtnEditRole;
        private System.Windows.Forms.ToolStripButton tsbtnDeleteRole;
        private System.Windows.Forms.ToolStrip tsDates;
        private System.Windows.Forms.ToolStripDropDownButton tsbtnAddContractDate;
        private System.Windows.Forms.ToolStripButton tsbtnEditContractDate;
        private System.Windows.Forms.ToolStripButton tsbtnDeleteContractDate;
        private System.Windows.Forms.ToolStripButton tsbtnContractDatePostpone;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private Core.Forms.ctrlDataClassGrid dgContractRole;
        private System.Windows.Forms.ToolStripButton tsbtnSaveContractDate;
        

    }
}
