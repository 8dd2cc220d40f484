namespace Jalbeno.Perso.Forms.BedarfsPlan
{
   partial class frmPersoQuali
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      private C1.Win.C1FlexGrid.C1FlexGrid flxMatrix;
      private System.Windows.Forms.ListBox lbAbilities;
      private System.Windows.Forms.Label lblAbilities;
      private System.Windows.Forms.ComboBox cboSeason;
      private System.Windows.Forms.ComboBox cboDivision;
      private System.Windows.Forms.Label lblSeason;
      private System.Windows.Forms.Label lblDivision;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Panel pnlEditOptions;
      private System.Windows.Forms.ImageList imgLst;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.ContextMenuStrip context;
      private System.Windows.Forms.ContextMenuStrip mnuDetails;
      private System.Windows.Forms.ToolStripMenuItem mnuiDetails;
      private Jalbeno.Core.Controls.Filter.DropDownTree ddtGenres;
      private System.Windows.Forms.Label lblBranchesGenres;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersoQuali));
         this.flxMatrix = new C1.Win.C1FlexGrid.C1FlexGrid();
         this.lbAbilities = new System.Windows.Forms.ListBox();
         this.lblAbilities = new System.Windows.Forms.Label();
         this.cboSeason = new System.Windows.Forms.ComboBox();
         this.cboDivision = new System.Windows.Forms.ComboBox();
         this.lblSeason = new System.Windows.Forms.Label();
         this.lblDivision = new System.Windows.Forms.Label();
         this.panel2 = new System.Windows.Forms.Panel();
         this.pnlEditOptions = new System.Windows.Forms.Panel();
         this.imgLst = new System.Windows.Forms.ImageList(this.components);
         this.panel3 = new System.Windows.Forms.Panel();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.context = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.mnuDetails = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.mnuiDetails = new System.Windows.Forms.ToolStripMenuItem();
         this.ddtGenres = new Jalbeno.Core.Controls.Filter.DropDownTree();
         this.lblBranchesGenres = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.flxMatrix)).BeginInit();
         this.panel2.SuspendLayout();
         this.panel3.SuspendLayout();
         this.mnuDetails.SuspendLayout();
         this.SuspendLayout();
         // 
         // flxMatrix
         // 
         resources.ApplyResources(this.flxMatrix, "flxMatrix");
         this.flxMatrix.Name = "flxMatrix";
         this.flxMatrix.Rows.DefaultSize = 17;
         this.flxMatrix.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
         this.flxMatrix.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxMatrix_MouseEnterCell);
         this.flxMatrix.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flxMatrix_KeyDown);
         this.flxMatrix.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flxMatrix_MouseClick);
         // 
         // lbAbilities
         // 
         this.lbAbilities.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.lbAbilities, "lbAbilities");
         this.lbAbilities.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.lbAbilities.FormattingEnabled = true;
         this.lbAbilities.Name = "lbAbilities";
         this.lbAbilities.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbAbilities_MouseClick);
         this.lbAbilities.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbAbilities_DrawItem);
         // 
         // lblAbilities
         // 
         resources.ApplyResources(this.lblAbilities, "lblAbilities");
         this.lblAbilities.Name = "lblAbilities";
         // 
         // cboSeason
         // 
         this.cboSeason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboSeason.FormattingEnabled = true;
         resources.ApplyResources(this.cboSeason, "cboSeason");
         this.cboSeason.Name = "cboSeason";
         this.cboSeason.SelectedValueChanged += new System.EventHandler(this.cboSeason_SelectedValueChanged);
         // 
         // cboDivision
         // 
         this.cboDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboDivision.FormattingEnabled = true;
         resources.ApplyResources(this.cboDivision, "cboDivision");
         this.cboDivision.Name = "cboDivision";
         this.cboDivision.SelectedValueChanged += new System.EventHandler(this.cboDivision_SelectedValueChanged);
         // 
         // lblSeason
         // 
         resources.ApplyResources(this.lblSeason, "lblSeason");
         this.lblSeason.Name = "lblSeason";
         // 
         // lblDivision
         // 
         resources.ApplyResources(this.lblDivision, "lblDivision");
         this.lblDivision.Name = "lblDivision";
         // 
         // panel2
         // 
         this.panel2.Controls.Add(this.lbAbilities);
         this.panel2.Controls.Add(this.pnlEditOptions);
         resources.ApplyResources(this.panel2, "panel2");
         this.panel2.Name = "panel2";
         // 
         // pnlEditOptions
         // 
         resources.ApplyResources(this.pnlEditOptions, "pnlEditOptions");
         this.pnlEditOptions.Name = "pnlEditOptions";
         // 
         // imgLst
         // 
         this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
         this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
         this.imgLst.Images.SetKeyName(0, "default");
         this.imgLst.Images.SetKeyName(1, "edit");
         this.imgLst.Images.SetKeyName(2, "delete");
         this.imgLst.Images.SetKeyName(3, "lock");
         // 
         // panel3
         // 
         this.panel3.Controls.Add(this.lblBranchesGenres);
         this.panel3.Controls.Add(this.ddtGenres);
         this.panel3.Controls.Add(this.cboSeason);
         this.panel3.Controls.Add(this.cboDivision);
         this.panel3.Controls.Add(this.lblSeason);
         this.panel3.Controls.Add(this.lblDivision);
         resources.ApplyResources(this.panel3, "panel3");
         this.panel3.Name = "panel3";
         // 
         // toolTip1
         // 
         this.toolTip1.IsBalloon = true;
         this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
         // 
         // context
         // 
         this.context.Name = "context";
         resources.ApplyResources(this.context, "context");
         // 
         // mnuDetails
         // 
         this.mnuDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuiDetails});
         this.mnuDetails.Name = "mnuDetails";
         resources.ApplyResources(this.mnuDetails, "mnuDetails");
         // 
         // mnuiDetails
         // 
         this.mnuiDetails.Name = "mnuiDetails";
         resources.ApplyResources(this.mnuiDetails, "mnuiDetails");
         this.mnuiDetails.Click += new System.EventHandler(this.mnuiDetails_Click);
         // 
         // ddtGenres
         // 
         resources.ApplyResources(this.ddtGenres, "ddtGenres");
         this.ddtGenres.Name = "ddtGenres";
         this.ddtGenres.NullText = "";
         this.ddtGenres.Tree = null;
         // 
         // lblBranchesGenres
         // 
         resources.ApplyResources(this.lblBranchesGenres, "lblBranchesGenres");
         this.lblBranchesGenres.Name = "lblBranchesGenres";
         // 
         // frmPersoQuali
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.flxMatrix);
         this.Controls.Add(this.panel3);
         this.Controls.Add(this.panel2);
         this.Controls.Add(this.lblAbilities);
         this.Name = "frmPersoQuali";
         this.Load += new System.EventHandler(this.Form1_Load);
         ((System.ComponentModel.ISupportInitialize)(this.flxMatrix)).EndInit();
         this.panel2.ResumeLayout(false);
         this.panel3.ResumeLayout(false);
         this.panel3.PerformLayout();
         this.mnuDetails.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion
   }
}
