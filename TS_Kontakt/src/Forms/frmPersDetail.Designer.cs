using Jalbeno.Core;
using Jalbeno.Core.Forms;

namespace Jalbeno.Kontakt.Forms
{
	using System.Windows.Forms;
	using System.ComponentModel;

	partial class frmPersDetail
	{
		private IContainer components;
		private ToolTip tipPersInfo;
		private SplitContainer splitContainer1;
		private TabControl tcPages;
		private ctrlAddressfilter ctrlAdressfilter1;

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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


		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung -
		/// der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPersDetail));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tcPages = new System.Windows.Forms.TabControl();
			this.ctrlAdressfilter1 = new ctrlAddressfilter();
			this.tipPersInfo = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tcPages);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.ctrlAdressfilter1);
			this.splitContainer1.TabStop = false;
			// 
			// tcPages
			// 
			resources.ApplyResources(this.tcPages, "tcPages");
			this.tcPages.Multiline = true;
			this.tcPages.Name = "tcPages";
			this.tcPages.SelectedIndex = 0;
			this.tcPages.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcPages_Selected);
			this.tcPages.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tcPages_Deselected);
			// 
			// ctrlAdressfilter1
			// 
			this.ctrlAdressfilter1.ActiveDisplayFilter = Addressfilter.DisplayFilter.Contact;
			resources.ApplyResources(this.ctrlAdressfilter1, "ctrlAdressfilter1");
			this.ctrlAdressfilter1.Name = "ctrlAdressfilter1";
			this.ctrlAdressfilter1.AdressDataChanged += new System.EventHandler(this.ctrlAdressfilter1_AdressDataChanged);
			// 
			// tipPersInfo
			// 
			this.tipPersInfo.IsBalloon = true;
			this.tipPersInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.tipPersInfo.ToolTipTitle = "abs";
			// 
			// frmPersDetail
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainer1);
			this.Name = "frmPersDetail";
			this.Shown += new System.EventHandler(this.frmPersDetail_Shown);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPersDetail_HelpRequested);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

 		}

		#endregion
	}
}
