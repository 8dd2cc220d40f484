using System.ComponentModel;

using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Forms;
using Jalbeno.Library.Forms.Properties;
using Jalbeno.Library.Works;

namespace Jalbeno.Library.Forms.Works
{
    partial class WorksManagementView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        static readonly SettingsInfo WorksManagementViewColumnsSettingsInfo = 
            new SettingsInfo
            { 
                Section = "WorksManagementView", Key = "ColumnSettings" 
            };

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorksManagementView));
            this.btnSearch = new System.Windows.Forms.Button();
            this.dcgWorkVersions = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.workVersionSearchPanel1 = new Jalbeno.Library.Forms.Works.WorkVersionSearchPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dcgWorkVersions)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dcgWorkVersions
            // 
            this.dcgWorkVersions.AllowDelete = true;
            this.dcgWorkVersions.AllowFiltering = false;
            this.dcgWorkVersions.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.dcgWorkVersions.AllowSorting = true;
            resources.ApplyResources(this.dcgWorkVersions, "dcgWorkVersions");
            this.dcgWorkVersions.EnableCursor = false;
            this.dcgWorkVersions.EnableDefaultCancelDialog = false;
            this.dcgWorkVersions.EnableSmartSave = false;
            this.dcgWorkVersions.ExtendColumnNumber = 0;
            this.dcgWorkVersions.HighLightRowAlways = false;
            this.dcgWorkVersions.IsMenuVisible = false;
            this.dcgWorkVersions.Name = "dcgWorkVersions";
            this.dcgWorkVersions.PrintOptions = null;
            this.dcgWorkVersions.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
            this.dcgWorkVersions.ShowDataContextMenueInEmptyAre = false;
            this.dcgWorkVersions.ShowPrintButton = false;
            // 
            // workVersionSearchPanel1
            // 
            resources.ApplyResources(this.workVersionSearchPanel1, "workVersionSearchPanel1");
            this.workVersionSearchPanel1.Name = "workVersionSearchPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnSearch, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dcgWorkVersions, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.workVersionSearchPanel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // WorksManagementView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WorksManagementView";
            this.ViewClosing += new System.ComponentModel.CancelEventHandler(this.WorksManagementView_ViewClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dcgWorkVersions)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSearch;
        private ctrlDataClassGrid dcgWorkVersions;
        private WorkVersionSearchPanel workVersionSearchPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
