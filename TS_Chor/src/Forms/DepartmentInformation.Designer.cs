using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Chor.Forms
{
    partial class DepartmentInformation
    {
        private IContainer components;
        private SplitContainer scLeftRight;
        private SplitContainer scRightTopDown;
        private TextBox txtNote2;
        private TextBox txtNote;
        private Label lblNote2;
        private Label lblNote;
        private LabelWithDivider lblBonuses;
        private TextBox txtNote2Seasonless;
        private TextBox txtNoteSeasonless;
        private Label lblNote2Seasonless;
        private Label lblNoteSeasonless;
        private TableLayoutPanel tableLayoutPanel;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnSave;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DepartmentInformation));
            scLeftRight = new SplitContainer();
            scRightTopDown = new SplitContainer();
            tableLayoutPanel = new TableLayoutPanel();
            lblNoteSeasonless = new Label();
            txtNote2 = new TextBox();
            txtNote2Seasonless = new TextBox();
            lblNote2 = new Label();
            txtNote = new TextBox();
            txtNoteSeasonless = new TextBox();
            lblNote2Seasonless = new Label();
            lblNote = new Label();
            toolStrip1 = new ToolStrip();
            tsbtnSave = new ToolStripButton();
            lblBonuses = new LabelWithDivider();
            ((ISupportInitialize)scLeftRight).BeginInit();
            scLeftRight.Panel2.SuspendLayout();
            scLeftRight.SuspendLayout();
            ((ISupportInitialize)scRightTopDown).BeginInit();
            scRightTopDown.Panel1.SuspendLayout();
            scRightTopDown.Panel2.SuspendLayout();
            scRightTopDown.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // scLeftRight
            // 
            resources.ApplyResources(scLeftRight, "scLeftRight");
            scLeftRight.Name = "scLeftRight";
            scLeftRight.Panel2.Controls.Add(scRightTopDown);
            // 
            // scRightTopDown
            // 
            resources.ApplyResources(scRightTopDown, "scRightTopDown");
            scRightTopDown.Name = "scRightTopDown";
            scRightTopDown.Panel1.Controls.Add(tableLayoutPanel);
            scRightTopDown.Panel2.Controls.Add(lblBonuses);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(lblNoteSeasonless, 0, 1);
            tableLayoutPanel.Controls.Add(txtNote2, 0, 8);
            tableLayoutPanel.Controls.Add(txtNote2Seasonless, 0, 4);
            tableLayoutPanel.Controls.Add(lblNote2, 0, 7);
            tableLayoutPanel.Controls.Add(txtNote, 0, 6);
            tableLayoutPanel.Controls.Add(txtNoteSeasonless, 0, 2);
            tableLayoutPanel.Controls.Add(lblNote2Seasonless, 0, 3);
            tableLayoutPanel.Controls.Add(lblNote, 0, 5);
            tableLayoutPanel.Controls.Add(toolStrip1, 0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblNoteSeasonless
            // 
            resources.ApplyResources(lblNoteSeasonless, "lblNoteSeasonless");
            lblNoteSeasonless.Name = "lblNoteSeasonless";
            // 
            // txtNote2
            // 
            resources.ApplyResources(txtNote2, "txtNote2");
            txtNote2.Name = "txtNote2";
            // 
            // txtNote2Seasonless
            // 
            resources.ApplyResources(txtNote2Seasonless, "txtNote2Seasonless");
            txtNote2Seasonless.Name = "txtNote2Seasonless";
            // 
            // lblNote2
            // 
            resources.ApplyResources(lblNote2, "lblNote2");
            lblNote2.Name = "lblNote2";
            // 
            // txtNote
            // 
            resources.ApplyResources(txtNote, "txtNote");
            txtNote.Name = "txtNote";
            // 
            // txtNoteSeasonless
            // 
            resources.ApplyResources(txtNoteSeasonless, "txtNoteSeasonless");
            txtNoteSeasonless.Name = "txtNoteSeasonless";
            // 
            // lblNote2Seasonless
            // 
            resources.ApplyResources(lblNote2Seasonless, "lblNote2Seasonless");
            lblNote2Seasonless.Name = "lblNote2Seasonless";
            // 
            // lblNote
            // 
            resources.ApplyResources(lblNote, "lblNote");
            lblNote.Name = "lblNote";
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbtnSave });
            resources.ApplyResources(toolStrip1, "toolStrip1");
            toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnSave
            // 
            tsbtnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(tsbtnSave, "tsbtnSave");
            tsbtnSave.Name = "tsbtnSave";
            tsbtnSave.Click += tsbtnSave_Click;
            // 
            // lblBonuses
            // 
            resources.ApplyResources(lblBonuses, "lblBonuses");
            lblBonuses.Name = "lblBonuses";
            // 
            // DepartmentInformation
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(scLeftRight);
            Name = "DepartmentInformation";
            scLeftRight.Panel2.ResumeLayout(false);
            ((ISupportInitialize)scLeftRight).EndInit();
            scLeftRight.ResumeLayout(false);
            scRightTopDown.Panel1.ResumeLayout(false);
            scRightTopDown.Panel2.ResumeLayout(false);
            ((ISupportInitialize)scRightTopDown).EndInit();
            scRightTopDown.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
