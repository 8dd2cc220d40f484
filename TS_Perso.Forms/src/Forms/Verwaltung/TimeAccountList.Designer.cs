namespace Jalbeno.Perso.Forms.Verwaltung
{
    partial class TimeAccountList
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeAccountList));
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tsDataZeitkontenMonatBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataZeitkontenMonatBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // fg
            // 
            this.fg.AllowAddNew = true;
            this.fg.AllowDelete = true;
            this.fg.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fg.AutoGenerateColumns = false;
            this.fg.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            resources.ApplyResources(this.fg, "fg");
            this.fg.DataSource = this.tsDataZeitkontenMonatBindingSource;
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.Rows.DefaultSize = 17;
            this.fg.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fg_BeforeRowColChange);
            this.fg.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_BeforeEdit);
            // 
            // tsDataZeitkontenMonatBindingSource
            // 
            this.tsDataZeitkontenMonatBindingSource.DataSource = typeof(Jalbeno.DataClasses.Perso.ts_DataZeitkontenMonat);
            // 
            // TimeAccountList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fg);
            this.Name = "TimeAccountList";
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsDataZeitkontenMonatBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private System.Windows.Forms.BindingSource tsDataZeitkontenMonatBindingSource;
    }
}
