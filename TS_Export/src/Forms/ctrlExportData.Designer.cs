namespace Jalbeno.Export.Forms
{
    partial class ctrlExportData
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlExportData));
            this.tvVerfAttribute = new System.Windows.Forms.TreeView();
            this.tvSelAttribute = new System.Windows.Forms.TreeView();
            this.btnAbwaehlen = new System.Windows.Forms.Button();
            this.btnAlleAbwaehlen = new System.Windows.Forms.Button();
            this.btnAlleWaehlen = new System.Windows.Forms.Button();
            this.btnWaehlen = new System.Windows.Forms.Button();
            this.lblVerfuegbar = new System.Windows.Forms.Label();
            this.lblSelektiert = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tvVerfAttribute
            // 
            this.tvVerfAttribute.AllowDrop = true;
            this.tvVerfAttribute.ItemHeight = 16;
            resources.ApplyResources(this.tvVerfAttribute, "tvVerfAttribute");
            this.tvVerfAttribute.Name = "tvVerfAttribute";
            this.tvVerfAttribute.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeview_BeforeExpand);
            this.tvVerfAttribute.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeview_ItemDrag);
            this.tvVerfAttribute.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvVerfAttribute_NodeMouseDoubleClick);
            this.tvVerfAttribute.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeview_DragDrop);
            this.tvVerfAttribute.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeview_DragEnter);
            this.tvVerfAttribute.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeview_MouseDown);
            // 
            // tvSelAttribute
            // 
            this.tvSelAttribute.AllowDrop = true;
            resources.ApplyResources(this.tvSelAttribute, "tvSelAttribute");
            this.tvSelAttribute.Name = "tvSelAttribute";
            this.tvSelAttribute.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeview_BeforeExpand);
            this.tvSelAttribute.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeview_ItemDrag);
            this.tvSelAttribute.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvSelAttribute_NodeMouseDoubleClick);
            this.tvSelAttribute.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeview_DragDrop);
            this.tvSelAttribute.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeview_DragEnter);
            this.tvSelAttribute.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeview_MouseDown);
            // 
            // btnAbwaehlen
            // 
            resources.ApplyResources(this.btnAbwaehlen, "btnAbwaehlen");
            this.btnAbwaehlen.Name = "btnAbwaehlen";
            this.btnAbwaehlen.UseVisualStyleBackColor = true;
            this.btnAbwaehlen.Click += new System.EventHandler(this.btnAbwaehlen_Click);
            // 
            // btnAlleAbwaehlen
            // 
            resources.ApplyResources(this.btnAlleAbwaehlen, "btnAlleAbwaehlen");
            this.btnAlleAbwaehlen.Name = "btnAlleAbwaehlen";
            this.btnAlleAbwaehlen.UseVisualStyleBackColor = true;
            this.btnAlleAbwaehlen.Click += new System.EventHandler(this.btnAlleAbwaehlen_Click);
            // 
            // btnAlleWaehlen
            // 
            resources.ApplyResources(this.btnAlleWaehlen, "btnAlleWaehlen");
            this.btnAlleWaehlen.Name = "btnAlleWaehlen";
            this.btnAlleWaehlen.UseVisualStyleBackColor = true;
            this.btnAlleWaehlen.Click += new System.EventHandler(this.btnAlleWaehlen_Click);
            // 
            // btnWaehlen
            // 
            resources.ApplyResources(this.btnWaehlen, "btnWaehlen");
            this.btnWaehlen.Name = "btnWaehlen";
            this.btnWaehlen.UseVisualStyleBackColor = true;
            this.btnWaehlen.Click += new System.EventHandler(this.btnWaehlen_Click);
            // 
            // lblVerfuegbar
            // 
            resources.ApplyResources(this.lblVerfuegbar, "lblVerfuegbar");
            this.lblVerfuegbar.Name = "lblVerfuegbar";
            // 
            // lblSelektiert
            // 
            resources.ApplyResources(this.lblSelektiert, "lblSelektiert");
            this.lblSelektiert.Name = "lblSelektiert";
            // 
            // ctrlExportData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvVerfAttribute);
            this.Controls.Add(this.tvSelAttribute);
            this.Controls.Add(this.btnAbwaehlen);
            this.Controls.Add(this.btnAlleAbwaehlen);
            this.Controls.Add(this.btnAlleWaehlen);
            this.Controls.Add(this.btnWaehlen);
            this.Controls.Add(this.lblVerfuegbar);
            this.Controls.Add(this.lblSelektiert);
            this.MinimumSize = new System.Drawing.Size(455, 297);
            this.Name = "ctrlExportData";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvVerfAttribute;
        private System.Windows.Forms.TreeView tvSelAttribute;
        private System.Windows.Forms.Button btnAbwaehlen;
        private System.Windows.Forms.Button btnAlleAbwaehlen;
        private System.Windows.Forms.Button btnAlleWaehlen;
        private System.Windows.Forms.Button btnWaehlen;
        private System.Windows.Forms.Label lblVerfuegbar;
        private System.Windows.Forms.Label lblSelektiert;
    }
}
