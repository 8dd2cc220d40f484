/*
 * Modal dialog for editing one duty roster validation rule configuration through a pluggable
 * editor object. The caller assigns ConfigurationEditor, which docks the editor's control into the
 * content panel, and Configuration, then shows the dialog. On Load, the current Configuration is
 * passed to the editor's Initialize. OK asks the editor to validate. A failure is reported through
 * the message service. On success, the editor's saved result is stored back into Configuration and
 * the dialog closes with OK.
 */
using System;
using InversionOfControl = Jalbeno.Core.InversionOfControl;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.Core.Forms.Interfaces;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;
using Jalbeno.Framework;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.EinsatzPlan.DutyRosterPolicies
{
	/// <summary>
	/// Hosts a rule-specific editor panel in the content area; the caller sets ConfigurationEditor
	/// and Configuration before showing the dialog.
	/// </summary>
	public class ValidationRuleConfigurationEditorDialog : Form, IValidationRuleConfigurationEditorDialog
	{
		/// <summary>
		/// Compared by reference in the setter, so assigning the same editor again leaves the
		/// hosted control in place.
		/// </summary>
		private Jalbeno.DataClasses.Perso.DutyRosterPolicies.IValidationRuleConfigurationEditor m_configurationEditor;
		/// <summary>
		/// Kept separately so the setter removes exactly the control it added, even after the
		/// editor reference changes.
		/// </summary>
		private System.Windows.Forms.Control m_configurationEditorControl;
		/// <summary>
		/// Used only when validation fails in btnOK_Click.
		/// </summary>
		private readonly IMessageService m_messageService;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.LabelWithDivider lblHeadDivider;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.LabelWithDivider lblFootDivider;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnlContent;

		public ValidationRuleConfigurationEditorDialog()
		{
			this.InitializeComponent();
			// The message service is resolved only at run time, so it stays null in the designer.
			if (DesignUtilities.InDesignMode)
				return;
			this.m_messageService = InversionOfControl.Dependency.Resolve<IMessageService>(null);
		}

		public Jalbeno.DataClasses.Perso.DutyRosterPolicies.IValidationRuleConfigurationEditor ConfigurationEditor
		{
			get
			{
				return this.m_configurationEditor;
			}
			set
			{
				if (this.m_configurationEditor == value)
					return;
				// Only one editor control sits in the content panel; the previous one is detached
				// before another is added.
				if (this.m_configurationEditorControl != null)
				{
					this.pnlContent.Controls.Remove(this.m_configurationEditorControl);
					this.m_configurationEditorControl = null;
				}
				this.m_configurationEditor = value;
				// A null editor or an editor without a control leaves the content panel empty.
				if (this.m_configurationEditor == null || this.m_configurationEditor.Control == null)
					return;
				// The editor's Control must be a WinForms Control, or this cast throws after the
				// old control was already removed and the new editor stored.
				this.m_configurationEditorControl = (System.Windows.Forms.Control) this.m_configurationEditor.Control;
				// Fill docking lets the editor take the whole content panel between header and
				// footer.
				this.m_configurationEditorControl.Dock = DockStyle.Fill;
				this.pnlContent.Controls.Add(this.m_configurationEditorControl);
			}
		}

		public IDutyRosterEntryValidationRuleConfiguration Configuration { get; set; }

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Without an editor, OK closes with DialogResult.OK and Configuration unchanged.
			if (this.m_configurationEditor != null)
			{
				// Validation always runs before SaveChanges, so an invalid editor state is never
				// saved.
				OperationResult operationResult = this.m_configurationEditor.ValidateChanges();
				if (!operationResult.Success)
				{
					// The editor's failure message is inserted into the localized format string.
					this.m_messageService.ShowError(string.Format(Resources.ValidationRuleConfigurationEditorDialog_InvalidOrIncompleteConfigurationFound, operationResult.Message));
					// An error keeps the dialog open so the user can correct the input.
					return;
				}
				// The result of SaveChanges replaces Configuration only after validation succeeds.
				this.Configuration = (IDutyRosterEntryValidationRuleConfiguration) this.m_configurationEditor.SaveChanges();
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ValidationRuleConfigurationEditorDialog_Load(object sender, EventArgs e)
		{
			// Load runs after the properties are set, so the editor receives the current
			// Configuration here.
			if (DesignUtilities.InDesignMode || this.m_configurationEditor == null)
				return;
			this.m_configurationEditor.Initialize(this.Configuration);
		}

		protected override void Dispose(bool disposing)
		{
			// The hosted editor control is a child of pnlContent, so it is disposed with the
			// form's controls, not through components.
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (ValidationRuleConfigurationEditorDialog));
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
			this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.pbIcon).BeginInit();
			this.pnlFooter.SuspendLayout();
			this.SuspendLayout();
			this.pnlHeader.BackColor = System.Drawing.Color.White;
			this.pnlHeader.Controls.Add(this.lblHeadDivider);
			this.pnlHeader.Controls.Add(this.lblDescription);
			this.pnlHeader.Controls.Add(this.lblCaption);
			this.pnlHeader.Controls.Add(this.pbIcon);
			resources.ApplyResources(this.pnlHeader, "pnlHeader");
			this.pnlHeader.Name = "pnlHeader";
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			resources.ApplyResources(this.lblCaption, "lblCaption");
			this.lblCaption.Name = "lblCaption";
			resources.ApplyResources(this.pbIcon, "pbIcon");
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.TabStop = false;
			this.pnlFooter.Controls.Add(this.btnOK);
			this.pnlFooter.Controls.Add(this.btnCancel);
			this.pnlFooter.Controls.Add(this.lblFootDivider);
			resources.ApplyResources(this.pnlFooter, "pnlFooter");
			this.pnlFooter.Name = "pnlFooter";
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
			this.lblFootDivider.Name = "lblFootDivider";
			resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
			this.lblHeadDivider.Name = "lblHeadDivider";
			resources.ApplyResources(this.pnlContent, "pnlContent");
			this.pnlContent.Name = "pnlContent";
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.pnlHeader);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ValidationRuleConfigurationEditorDialog";
			this.ShowIcon = false;
			this.Load += new EventHandler(this.ValidationRuleConfigurationEditorDialog_Load);
			this.pnlHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this.pbIcon).EndInit();
			this.pnlFooter.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Exposes Form.ShowDialog through the interface, so callers get OK only after successful
		/// validation and Cancel otherwise.
		/// </summary>
		DialogResult IValidationRuleConfigurationEditorDialog.ShowDialog()
		{
			return this.ShowDialog();
		}
	}
}
