namespace Jalbeno.Order.Forms
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Data;
    using global::System.Windows.Forms;
    using Jalbeno.Core;
    using Jalbeno.Framework.Forms;

    public partial class CashFundTotals : UserControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDifference = new System.Windows.Forms.Label();
            this.txtDifference = new System.Windows.Forms.TextBox();
            this.lblOrdersSum = new System.Windows.Forms.Label();
            this.txtOrdersSum = new System.Windows.Forms.TextBox();
            this.lblPositionSum = new System.Windows.Forms.Label();
            this.txtPositionSums = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDifference
            // 
            this.lblDifference.AutoSize = true;
            this.lblDifference.Location = new System.Drawing.Point(334, 4);
            this.lblDifference.Name = "lblDifference";
            this.lblDifference.Size = new System.Drawing.Size(61, 13);
            this.lblDifference.TabIndex = 5;
            this.lblDifference.Text = "Differenz : ";
            // 
            // txtDifference
            // 
            this.txtDifference.Location = new System.Drawing.Point(464, 0);
            this.txtDifference.Name = "txtDifference";
            this.txtDifference.ReadOnly = true;
            this.txtDifference.Size = new System.Drawing.Size(150, 20);
            this.txtDifference.TabIndex = 4;
            this.txtDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOrdersSum
            // 
            this.lblOrdersSum.AutoSize = true;
            this.lblOrdersSum.Location = new System.Drawing.Point(156, 4);
            this.lblOrdersSum.Name = "lblOrdersSum";
            this.lblOrdersSum.Size = new System.Drawing.Size(98, 13);
            this.lblOrdersSum.TabIndex = 1;
            this.lblOrdersSum.Text = "Ausgaben gesamt :";
            // 
            // txtOrdersSum
            // 
            this.txtOrdersSum.Location = new System.Drawing.Point(273, 0);
            this.txtOrdersSum.Name = "txtOrdersSum";
            this.txtOrdersSum.ReadOnly = true;
            this.txtOrdersSum.Size = new System.Drawing.Size(50, 20);
            this.txtOrdersSum.TabIndex = 0;
            this.txtOrdersSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPositionSum
            // 
            this.lblPositionSum.AutoSize = true;
            this.lblPositionSum.Location = new System.Drawing.Point(3, 4);
            this.lblPositionSum.Name = "lblPositionSum";
            this.lblPositionSum.Size = new System.Drawing.Size(108, 13);
            this.lblPositionSum.TabIndex = 3;
            this.lblPositionSum.Text = "Einlage Gesamt       :";
            // 
            // txtPositionSums
            // 
            this.txtPositionSums.Location = new System.Drawing.Point(110, 0);
            this.txtPositionSums.Name = "txtPositionSums";
            this.txtPositionSums.ReadOnly = true;
            this.txtPositionSums.Size = new System.Drawing.Size(50, 20);
            this.txtPositionSums.TabIndex = 2;
            this.txtPositionSums.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CashFundTotals
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDifference);
            this.Controls.Add(this.txtDifference);
            this.Controls.Add(this.lblOrdersSum);
            this.Controls.Add(this.txtOrdersSum);
            this.Controls.Add(this.lblPositionSum);
            this.Controls.Add(this.txtPositionSums);
            this.Name = "CashFundTotals";
            this.Size = new System.Drawing.Size(600, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label lblDifference;
        private TextBox txtDifference;
        private Label lblOrdersSum;
        private TextBox txtOrdersSum;
        private Label lblPositionSum;
        private TextBox txtPositionSums;
    }
}
