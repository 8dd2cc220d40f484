using System.ComponentModel;

namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class PersonContractTree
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
            SuspendLayout();
            // 
            // treeView
            // 
            treeView.LineColor = System.Drawing.Color.Black;
            treeView.BeforeCheck += treeView_BeforeCheck;
            // 
            // PersonContractTree
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "PersonContractTree";
            ResumeLayout(false);

        }

        #endregion

    }
}
