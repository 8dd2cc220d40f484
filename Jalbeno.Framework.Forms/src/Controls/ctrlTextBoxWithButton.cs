/*
 * Presents a text box with a link label as a button beside it, built from a bordered txtBG, a
 * borderless txtFG that holds the text, and lblAction. Text and ForeColor read and write txtFG
 * only, while BackColor is applied to all three children. A click on the link is raised again as
 * ActionClicked.
 */
namespace Jalbeno.Framework.Forms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ctrlTextBoxWithButton : UserControl
    {
        private IContainer components;
        private LinkLabel lblAction;
        private TextBox txtBG;
        private TextBox txtFG;

        public event LinkLabelLinkClickedEventHandler ActionClicked;

        public ctrlTextBoxWithButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disabling passes Enabled on to every child and gives each the gray Control color, while
        /// enabling restores the Window color. Each child's color is set directly, without going
        /// through the BackColor override.
        /// </summary>
        private void ctrlTextBoxWithButton_EnabledChanged(object sender, EventArgs e)
        {
            Color white = Color.FromKnownColor(KnownColor.Control);
            if (base.Enabled)
            {
                white = Color.FromKnownColor(KnownColor.Window);
            }
            foreach (Control control in this.Controls)
            {
                control.Enabled = base.Enabled;
                control.BackColor = white;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ctrlTextBoxWithButton));
            this.txtBG = new TextBox();
            this.txtFG = new TextBox();
            this.lblAction = new LinkLabel();
            base.SuspendLayout();
            manager.ApplyResources(this.txtBG, "txtBG");
            this.txtBG.Name = "txtBG";
            manager.ApplyResources(this.txtFG, "txtFG");
            this.txtFG.BorderStyle = BorderStyle.None;
            this.txtFG.Name = "txtFG";
            manager.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.BackColor = SystemColors.Window;
            this.lblAction.Name = "lblAction";
            this.lblAction.TabStop = true;
            this.lblAction.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblAction_LinkClicked);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.lblAction);
            base.Controls.Add(this.txtFG);
            base.Controls.Add(this.txtBG);
            base.MaximumSize = new Size(0x1388, 20);
            base.MinimumSize = new Size(100, 20);
            base.Name = "ctrlTextBoxWithButton";
            base.EnabledChanged += new EventHandler(this.ctrlTextBoxWithButton_EnabledChanged);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void lblAction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnActionClicked(e);
        }

        /// <summary>
        /// Hands the label's event args on unchanged, with this control as sender.
        /// </summary>
        private void OnActionClicked(LinkLabelLinkClickedEventArgs e)
        {
            if (this.ActionClicked != null)
            {
                this.ActionClicked(this, e);
            }
        }

        /// <summary>
        /// Reads back txtFG's color. Transparent is turned into White, which also applies to the
        /// Transparent assignment in InitializeComponent, so the children start out white. The
        /// control's own background is left as it was; only the three children change.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return this.txtFG.BackColor;
            }
            set
            {
                if (value == Color.Transparent)
                {
                    value = Color.White;
                }
                this.txtFG.BackColor = value;
                this.txtBG.BackColor = value;
                this.lblAction.BackColor = value;
            }
        }

        public override Color ForeColor
        {
            get
            {
                return this.txtFG.ForeColor;
            }
            set
            {
                this.txtFG.ForeColor = value;
            }
        }

        public override string Text
        {
            get
            {
                return this.txtFG.Text;
            }
            set
            {
                this.txtFG.Text = value;
            }
        }
    }
}
