namespace Jalbeno.Kontakt.Forms
{
	partial class frmKontaktExport
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lb_PropExport;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txt_TabName;
		private System.Windows.Forms.Button btn_StartExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Label lb_Exportname;
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.TreeView tw_PropExport;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox cbo_Export;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btn_Abbruch;
		private System.Windows.Forms.GroupBox grpZusatzmerkmale;
		private System.Windows.Forms.CheckedListBox clbZusatzmerkmale;
		private System.Windows.Forms.RadioButton rbZMWert;
		private System.Windows.Forms.RadioButton rbZMVorhanden;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKontaktExport));
			this.lb_PropExport = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.grpZusatzmerkmale = new System.Windows.Forms.GroupBox();
			this.rbZMWert = new System.Windows.Forms.RadioButton();
			this.rbZMVorhanden = new System.Windows.Forms.RadioButton();
			this.clbZusatzmerkmale = new System.Windows.Forms.CheckedListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cbo_Export = new System.Windows.Forms.ComboBox();
			this.tw_PropExport = new System.Windows.Forms.TreeView();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btn_Abbruch = new System.Windows.Forms.Button();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.lb_Exportname = new System.Windows.Forms.Label();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.btn_StartExport = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txt_TabName = new System.Windows.Forms.TextBox();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.grpZusatzmerkmale.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lb_PropExport
			// 
			this.lb_PropExport.AllowDrop = true;
			resources.ApplyResources(this.lb_PropExport, "lb_PropExport");
			this.lb_PropExport.FormattingEnabled = true;
			this.lb_PropExport.Name = "lb_PropExport";
			this.toolTip1.SetToolTip(this.lb_PropExport, resources.GetString("lb_PropExport.ToolTip"));
			this.lb_PropExport.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lb_PropExport_MouseDoubleClick);
			this.lb_PropExport.DragOver += new System.Windows.Forms.DragEventHandler(this.lb_PropExport_DragOver);
			this.lb_PropExport.DragDrop += new System.Windows.Forms.DragEventHandler(this.lb_PropExport_DragDrop);
			this.lb_PropExport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_PropExport_MouseDown);
			this.lb_PropExport.DragEnter += new System.Windows.Forms.DragEventHandler(this.lb_PropExport_DragEnter);
			this.lb_PropExport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lb_PropExport_KeyDown);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.grpZusatzmerkmale);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.tw_PropExport);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.lb_PropExport);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// grpZusatzmerkmale
			// 
			this.grpZusatzmerkmale.Controls.Add(this.rbZMWert);
			this.grpZusatzmerkmale.Controls.Add(this.rbZMVorhanden);
			this.grpZusatzmerkmale.Controls.Add(this.clbZusatzmerkmale);
			resources.ApplyResources(this.grpZusatzmerkmale, "grpZusatzmerkmale");
			this.grpZusatzmerkmale.Name = "grpZusatzmerkmale";
			this.grpZusatzmerkmale.TabStop = false;
			// 
			// rbZMWert
			// 
			resources.ApplyResources(this.rbZMWert, "rbZMWert");
			this.rbZMWert.Checked = true;
			this.rbZMWert.Name = "rbZMWert";
			this.rbZMWert.TabStop = true;
			this.rbZMWert.UseVisualStyleBackColor = true;
			// 
			// rbZMVorhanden
			// 
			resources.ApplyResources(this.rbZMVorhanden, "rbZMVorhanden");
			this.rbZMVorhanden.Name = "rbZMVorhanden";
			this.rbZMVorhanden.UseVisualStyleBackColor = true;
			// 
			// clbZusatzmerkmale
			// 
			resources.ApplyResources(this.clbZusatzmerkmale, "clbZusatzmerkmale");
			this.clbZusatzmerkmale.CheckOnClick = true;
			this.clbZusatzmerkmale.FormattingEnabled = true;
			this.clbZusatzmerkmale.Name = "clbZusatzmerkmale";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.label2.Name = "label2";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbo_Export);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// cbo_Export
			// 
			this.cbo_Export.FormattingEnabled = true;
			resources.ApplyResources(this.cbo_Export, "cbo_Export");
			this.cbo_Export.Name = "cbo_Export";
			// 
			// tw_PropExport
			// 
			resources.ApplyResources(this.tw_PropExport, "tw_PropExport");
			this.tw_PropExport.Name = "tw_PropExport";
			this.toolTip1.SetToolTip(this.tw_PropExport, resources.GetString("tw_PropExport.ToolTip"));
			this.tw_PropExport.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tw_PropExport_NodeMouseDoubleClick);
			this.tw_PropExport.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tw_PropExport_BeforeExpand);
			this.tw_PropExport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tw_PropExport_MouseDown);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.label3.Name = "label3";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.btn_Abbruch);
			this.groupBox2.Controls.Add(this.radioButton5);
			this.groupBox2.Controls.Add(this.lb_Exportname);
			this.groupBox2.Controls.Add(this.radioButton4);
			this.groupBox2.Controls.Add(this.btn_StartExport);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txt_TabName);
			this.groupBox2.Controls.Add(this.radioButton3);
			this.groupBox2.Controls.Add(this.radioButton2);
			this.groupBox2.Controls.Add(this.radioButton1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// btn_Abbruch
			// 
			resources.ApplyResources(this.btn_Abbruch, "btn_Abbruch");
			this.btn_Abbruch.Name = "btn_Abbruch";
			this.btn_Abbruch.UseVisualStyleBackColor = true;
			this.btn_Abbruch.Click += new System.EventHandler(this.btn_Abbruch_Click);
			// 
			// radioButton5
			// 
			resources.ApplyResources(this.radioButton5, "radioButton5");
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.TabStop = true;
			this.radioButton5.UseVisualStyleBackColor = true;
			// 
			// lb_Exportname
			// 
			resources.ApplyResources(this.lb_Exportname, "lb_Exportname");
			this.lb_Exportname.ForeColor = System.Drawing.Color.Red;
			this.lb_Exportname.Name = "lb_Exportname";
			// 
			// radioButton4
			// 
			resources.ApplyResources(this.radioButton4, "radioButton4");
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.UseVisualStyleBackColor = true;
			// 
			// btn_StartExport
			// 
			resources.ApplyResources(this.btn_StartExport, "btn_StartExport");
			this.btn_StartExport.Name = "btn_StartExport";
			this.btn_StartExport.UseVisualStyleBackColor = true;
			this.btn_StartExport.Click += new System.EventHandler(this.btn_StartExport_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// txt_TabName
			// 
			resources.ApplyResources(this.txt_TabName, "txt_TabName");
			this.txt_TabName.Name = "txt_TabName";
			this.toolTip1.SetToolTip(this.txt_TabName, resources.GetString("txt_TabName.ToolTip"));
			this.txt_TabName.TextChanged += new System.EventHandler(this.txt_TabName_TextChanged);
			// 
			// radioButton3
			// 
			resources.ApplyResources(this.radioButton3, "radioButton3");
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label5.Name = "label5";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 7000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label6.Name = "label6";
			// 
			// frmKontaktExport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmKontaktExport";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.frmKontaktExport2_Load);
			this.groupBox1.ResumeLayout(false);
			this.grpZusatzmerkmale.ResumeLayout(false);
			this.grpZusatzmerkmale.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
