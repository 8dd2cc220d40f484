namespace Jalbeno.Perso.Forms.BedarfsPlan
{
   partial class frmPersoAbtBedarf
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      private C1.Win.C1FlexGrid.C1FlexGrid flxMatrix;
      private System.Windows.Forms.Panel pnlFilter;
      private System.Windows.Forms.Label lblSeason;
      private System.Windows.Forms.ComboBox cboSeason;
      private System.Windows.Forms.Label lblDivision;
      private System.Windows.Forms.ComboBox cboDivision;
      private System.Windows.Forms.Label lblActivityTypes;
      private System.Windows.Forms.CheckedListBox clbActivityTypes;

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersoAbtBedarf));
         this.flxMatrix = new C1.Win.C1FlexGrid.C1FlexGrid();
         this.pnlFilter = new System.Windows.Forms.Panel();
         this.lblSeason = new System.Windows.Forms.Label();
         this.cboSeason = new System.Windows.Forms.ComboBox();
         this.lblDivision = new System.Windows.Forms.Label();
         this.cboDivision = new System.Windows.Forms.ComboBox();
         this.lblActivityTypes = new System.Windows.Forms.Label();
         this.clbActivityTypes = new System.Windows.Forms.CheckedListBox();
         ((System.ComponentModel.ISupportInitialize)(this.flxMatrix)).BeginInit();
         this.pnlFilter.SuspendLayout();
         this.SuspendLayout();
         // 
         // flxMatrix
         // 
         resources.ApplyResources(this.flxMatrix, "flxMatrix");
         this.flxMatrix.Name = "flxMatrix";
         this.flxMatrix.Rows.Count = 1;
         this.flxMatrix.Cols.Count = 1;
         this.flxMatrix.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
         this.flxMatrix.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxMatrix_AfterEdit);
         // 
         // pnlFilter
         // 
         this.pnlFilter.Controls.Add(this.clbActivityTypes);
         this.pnlFilter.Controls.Add(this.lblActivityTypes);
         this.pnlFilter.Controls.Add(this.cboDivision);
         this.pnlFilter.Controls.Add(this.lblDivision);
         this.pnlFilter.Controls.Add(this.cboSeason);
         this.pnlFilter.Controls.Add(this.lblSeason);
         resources.ApplyResources(this.pnlFilter, "pnlFilter");
         this.pnlFilter.Name = "pnlFilter";
         // 
         // lblSeason
         // 
         resources.ApplyResources(this.lblSeason, "lblSeason");
         this.lblSeason.Name = "lblSeason";
         // 
         // cboSeason
         // 
         this.cboSeason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboSeason.FormattingEnabled = true;
         resources.ApplyResources(this.cboSeason, "cboSeason");
         this.cboSeason.Name = "cboSeason";
         this.cboSeason.SelectedValueChanged += new System.EventHandler(this.cboSeason_SelectedValueChanged);
         // 
         // lblDivision
         // 
         resources.ApplyResources(this.lblDivision, "lblDivision");
         this.lblDivision.Name = "lblDivision";
         // 
         // cboDivision
         // 
         this.cboDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboDivision.FormattingEnabled = true;
         resources.ApplyResources(this.cboDivision, "cboDivision");
         this.cboDivision.Name = "cboDivision";
         this.cboDivision.SelectedValueChanged += new System.EventHandler(this.cboDivision_SelectedValueChanged);
         // 
         // lblActivityTypes
         // 
         resources.ApplyResources(this.lblActivityTypes, "lblActivityTypes");
         this.lblActivityTypes.Name = "lblActivityTypes";
         // 
         // clbActivityTypes
         // 
         this.clbActivityTypes.CheckOnClick = true;
         this.clbActivityTypes.FormattingEnabled = true;
         resources.ApplyResources(this.clbActivityTypes, "clbActivityTypes");
         this.clbActivityTypes.Name = "clbActivityTypes";
         this.clbActivityTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbActivityTypes_ItemCheck);
         // 
         // frmPersoAbtBedarf
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.flxMatrix);
         this.Controls.Add(this.pnlFilter);
         this.Name = "frmPersoAbtBedarf";
         ((System.ComponentModel.ISupportInitialize)(this.flxMatrix)).EndInit();
         this.pnlFilter.ResumeLayout(false);
         this.pnlFilter.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
