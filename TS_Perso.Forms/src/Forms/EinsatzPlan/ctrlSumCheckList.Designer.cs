using System.ComponentModel;
namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class ctrlSumCheckList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlSumCheckList));
            this.chklbSums = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // chklbSums
            // 
            resources.ApplyResources(this.chklbSums, "chklbSums");
            this.chklbSums.FormattingEnabled = true;
            this.chklbSums.Name = "chklbSums";
            // 
            // ctrlSumCheckList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chklbSums);
            this.Name = "ctrlSumCheckList";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox chklbSums;
    }
}
