using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    partial class AddCostDialog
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

        #region InitializeComponents

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddCostDialog));
            lblContract = new Label();
            lueContracs = new LookUpEdit();
            gridCosts = new ctrlDataClassGrid();
            bntOk = new Button();
            btnCancel = new Button();
            lblAvailableCosts = new Label();
            lblInfo = new Label();
            ((ISupportInitialize)(lueContracs.Properties)).BeginInit();
            ((ISupportInitialize)(gridCosts)).BeginInit();
            this.SuspendLayout();
            // 
            // lblContract
            // 
            resources.ApplyResources(lblContract, "lblContract");
            lblContract.Name = "lblContract";
            // 
            // lueContracs
            // 
            resources.ApplyResources(lueContracs, "lueContracs");
            lueContracs.Name = "lueContracs";
            lueContracs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueContracs.Properties.Buttons"))))});
            lueContracs.EditValueChanged += new System.EventHandler(lueContracs_EditValueChanged);
            // 
            // gridCosts
            // 
            gridCosts.AllowDelete = true;
            gridCosts.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            gridCosts.EnableCursor = false;
            gridCosts.EnableDefaultCancelDialog = false;
            gridCosts.EnableSmartSave = false;
            resources.ApplyResources(gridCosts, "gridCosts");
            gridCosts.IsMenuVisible = false;
            gridCosts.Name = "gridCosts";
            gridCosts.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            // 
            // bntOk
            // 
            resources.ApplyResources(bntOk, "bntOk");
            bntOk.Name = "bntOk";
            bntOk.UseVisualStyleBackColor = true;
            bntOk.Click += new System.EventHandler(bntOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // lblAvailableCosts
            // 
            resources.ApplyResources(lblAvailableCosts, "lblAvailableCosts");
            lblAvailableCosts.Name = "lblAvailableCosts";
            // 
            // lblInfo
            // 
            resources.ApplyResources(lblInfo, "lblInfo");
            lblInfo.Name = "lblInfo";
            // 
            // AddCostDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.gridCosts);
            this.Controls.Add(this.lblAvailableCosts);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.bntOk);
            this.Controls.Add(this.lueContracs);
            this.Controls.Add(this.lblContract);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddCostDialog";
            this.Load += AddCostDialog_Load;
            ((System.ComponentModel.ISupportInitialize)(this.lueContracs.Properties)).EndInit();
            ((ISupportInitialize)(gridCosts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblContract;
        private DevExpress.XtraEditors.LookUpEdit lueContracs;
        private ctrlDataClassGrid gridCosts;
        private Button bntOk;
        private Button btnCancel;
        private Label lblAvailableCosts;
        private Label lblInfo;
    }
}
