/*
 * Shows a month calendar in a tool window so a NullableDatePicker's value can be picked and
 * written back to it. The constructor builds the controls, ties the form's background colour to
 * the calendar's and keeps the picker. Every handler ends by closing the form; all except Cancel
 * first set the picker's Value. Callers set MaxPeriod to limit the selectable dates and
 * SelectedDate to preselect one. OnLayout sizes the form around the calendar and the link row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
	class frmCalendarDialog : Form
	{
		readonly NullableDatePicker m_picker;
		/// <summary>
		/// Reaches the calendar only when MaxPeriod is set; until then the calendar keeps its own
		/// limits.
		/// </summary>
		Zeitraum m_maxPeriod = ts_DateTime.BaseDatePeriod;
		System.ComponentModel.IContainer components;
		TableLayoutPanel tableLayoutPanel;
		LinkLabel llblDelete;
		LinkLabel llblCancel;
		LinkLabel llblOk;
		MonthCalendar monthCalendar;

		#region Constructors
		public frmCalendarDialog (NullableDatePicker picker)
			: base ()
		{
			InitializeComponent ();
			// The form's background follows the calendar's colour, so the margins around the
			// calendar match it.
			this.DataBindings.Add ("BackColor", monthCalendar, "BackColor");
			this.m_picker = picker;
			// Clearing is offered only when the picker allows an empty value.
			this.llblDelete.Visible = picker.AllowNullValue;
		}
		#endregion

		#region Properties
		[System.ComponentModel.Browsable (false)]
		[System.ComponentModel.Localizable (false)]
		[System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public DateTime? SelectedDate
		{
			// Never null, since SelectionStart always holds a date.
			get	{ return this.monthCalendar.SelectionStart; }
			set
			{
				// Null shows today.
				if (value != null)
					this.monthCalendar.SetDate (value != null ? (DateTime)value : DateTime.Now);
				else
					this.monthCalendar.SetDate (DateTime.Now);
			}
		}
		public Zeitraum MaxPeriod
		{
			// MinDate is assigned before MaxDate, so the new period's Start must not lie after the
			// calendar's current MaxDate.
			set { this.monthCalendar.MinDate = (this.m_maxPeriod = value).Start;
				this.monthCalendar.MaxDate = value.End;
			}
			get { return this.m_maxPeriod; }
		}
		#endregion

		#region Events
		void llblDelete_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.m_picker.Value = null;
			this.Close ();
		}
		void llblCancel_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Closes without writing, so the picker keeps its earlier value.
			this.Close ();
		}
		void llblOk_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Only SelectionStart is written; the end of a selected range is dropped.
			this.m_picker.Value = this.monthCalendar.SelectionStart;
			this.Close ();
		}
		/// <summary>
		/// Picking a day with the mouse commits it at once, without Ok.
		/// </summary>
		void monthCalendar_DateSelected (object sender, DateRangeEventArgs e)
		{
			this.m_picker.Value = e.Start;
			this.Close ();
		}
		#endregion

		#region Overrides
		protected override void OnLayout (LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			// The 22 is an 11-pixel margin on each side, matching the calendar's location at (11,
			// 11); e.g. a 227-wide calendar gives a 249-wide form.
			this.Height = this.monthCalendar.Height + this.tableLayoutPanel.Height + 22;
			this.Width = this.monthCalendar.Width + 22;
			this.monthCalendar.Location = new Point (11, 11);
		}

		protected override void Dispose (bool disposing)
		{
			// InitializeComponent never assigns components, so it can be null here.
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		#endregion

		#region Hilfsmethoden
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarDialog));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.llblDelete = new System.Windows.Forms.LinkLabel();
			this.llblCancel = new System.Windows.Forms.LinkLabel();
			this.llblOk = new System.Windows.Forms.LinkLabel();
			this.monthCalendar = new System.Windows.Forms.MonthCalendar();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// tableLayoutPanel
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.llblDelete, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.llblCancel, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.llblOk, 2, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// llblDelete
			resources.ApplyResources(this.llblDelete, "llblDelete");
			this.llblDelete.Name = "llblDelete";
			this.llblDelete.TabStop = true;
			this.llblDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblDelete_LinkClicked);
			// llblCancel
			resources.ApplyResources(this.llblCancel, "llblCancel");
			this.llblCancel.Name = "llblCancel";
			this.llblCancel.TabStop = true;
			this.llblCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblCancel_LinkClicked);
			// llblOk
			resources.ApplyResources(this.llblOk, "llblOk");
			this.llblOk.Name = "llblOk";
			this.llblOk.TabStop = true;
			this.llblOk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblOk_LinkClicked);
			// monthCalendar
			resources.ApplyResources(this.monthCalendar, "monthCalendar");
			this.monthCalendar.Name = "monthCalendar";
			this.monthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateSelected);
			// frmCalendarDialog
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.llblOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.llblCancel;
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.monthCalendar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalendarDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}

}
