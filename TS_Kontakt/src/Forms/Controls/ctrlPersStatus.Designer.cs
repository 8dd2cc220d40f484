namespace Jalbeno.Kontakt.Forms.Controls {
    partial class ctrlPersStatus {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek1 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Sunday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek2 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Monday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek3 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Tuesday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek4 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Wednesday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek5 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Thursday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek6 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Friday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek7 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Saturday);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlPersStatus));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraMonthViewSingle1 = new Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle();
            this.ultraCalendarInfo1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.ultraCalendarLook1 = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this.contex = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmicStatusDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmicStatusEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsActions = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnOutlook = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTody = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdMonthView = new System.Windows.Forms.ToolStripButton();
            this.cmdYearView = new System.Windows.Forms.ToolStripButton();
            this.tsddbDetails = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdAutoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdShowBasicCastActivities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdCountAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOnlyPerformance = new System.Windows.Forms.ToolStripButton();
            this.tsddContracts = new Jalbeno.Core.Controls.Filter.DropDownTreeToolStripItem();
            this.cboZoom = new System.Windows.Forms.ComboBox();
            this.plDetailViews = new System.Windows.Forms.Panel();
            this.ctrl_YearView1 = new Jalbeno.Framework.Forms.YearView.ctrl_YearView();
            this.periodPicker = new Jalbeno.Framework.Forms.Controls.PeriodPicker();
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewSingle1)).BeginInit();
            this.contex.SuspendLayout();
            this.tsActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraMonthViewSingle1
            // 
            this.ultraMonthViewSingle1.CalendarInfo = this.ultraCalendarInfo1;
            this.ultraMonthViewSingle1.CalendarLook = this.ultraCalendarLook1;
            this.ultraMonthViewSingle1.ContextMenuStrip = this.contex;
            resources.ApplyResources(this.ultraMonthViewSingle1, "ultraMonthViewSingle1");
            this.ultraMonthViewSingle1.Name = "ultraMonthViewSingle1";
            this.ultraMonthViewSingle1.TimeDisplayStyle = Infragistics.Win.UltraWinSchedule.TimeDisplayStyleEnum.Military;
            this.ultraMonthViewSingle1.WeekendDisplayStyle = Infragistics.Win.UltraWinSchedule.WeekendDisplayStyleEnum.Full;
            this.ultraMonthViewSingle1.YearDisplayStyle = Infragistics.Win.UltraWinSchedule.YearDisplayStyleEnum.FourDigits;
            this.ultraMonthViewSingle1.BeforeAppointmentEdit += new Infragistics.Win.UltraWinSchedule.BeforeAppointmentEditEventHandler(this.ultraMonthViewSingle1_BeforeAppointmentEdit);
            this.ultraMonthViewSingle1.BeforeActivitiesDeleted += new Infragistics.Win.UltraWinSchedule.BeforeActivitiesDeletedEventHandler(this.ultraMonthViewSingle1_BeforeActivitiesDeleted);
            this.ultraMonthViewSingle1.ActivitiesDragComplete += new Infragistics.Win.UltraWinSchedule.ActivitiesDragCompleteEventHandler(this.ultraMonthViewSingle1_ActivitiesDragComplete);
            this.ultraMonthViewSingle1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraMonthViewSingle1_MouseUp);
            // 
            // ultraCalendarInfo1
            // 
            this.ultraCalendarInfo1.DataBindingsForAppointments.EndDateTimeMember = "End";
            this.ultraCalendarInfo1.DataBindingsForAppointments.StartDateTimeMember = "Start";
            dayOfWeek1.IsWorkDay = true;
            dayOfWeek1.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek2.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek3.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek4.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek5.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek6.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek7.IsWorkDay = true;
            dayOfWeek7.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek1);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek2);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek3);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek4);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek5);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek6);
            this.ultraCalendarInfo1.DaysOfWeek.Add(dayOfWeek7);
            this.ultraCalendarInfo1.MaxDate = new System.DateTime(3000, 1, 1, 0, 0, 0, 0);
            this.ultraCalendarInfo1.MaxSelectedDays = 50;
            this.ultraCalendarInfo1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ultraCalendarInfo1.BeforeDisplayAppointmentDialog += new Infragistics.Win.UltraWinSchedule.DisplayAppointmentDialogEventHandler(this.ultraCalendarInfo1_BeforeDisplayAppointmentDialog);
            this.ultraCalendarInfo1.BeforeAppointmentAdded += new Infragistics.Win.UltraWinSchedule.CancelableAppointmentEventHandler(this.ultraCalendarInfo1_BeforeAppointmentAdded);
            this.ultraCalendarInfo1.BeforeAppointmentRemoved += new Infragistics.Win.UltraWinSchedule.CancelableAppointmentEventHandler(this.ultraCalendarInfo1_BeforeAppointmentRemoved);
            // 
            // ultraCalendarLook1
            // 
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            this.ultraCalendarLook1.AppointmentAppearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance2.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ultraCalendarLook1.HolidayAppearance = appearance2;
            this.ultraCalendarLook1.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.VisualStudio2005;
            // 
            // contex
            // 
            this.contex.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmicStatusDelete,
            this.tsmicStatusEdit,
            this.tsmiCopy,
            this.tsmiStatusNew,
            this.tsmiPaste});
            this.contex.Name = "contex";
            resources.ApplyResources(this.contex, "contex");
            this.contex.Opening += new System.ComponentModel.CancelEventHandler(this.contex_Opening);
            // 
            // tsmicStatusDelete
            // 
            this.tsmicStatusDelete.Name = "tsmicStatusDelete";
            resources.ApplyResources(this.tsmicStatusDelete, "tsmicStatusDelete");
            this.tsmicStatusDelete.Click += new System.EventHandler(this.tsmicStatusDelete_Click);
            // 
            // tsmicStatusEdit
            // 
            this.tsmicStatusEdit.Name = "tsmicStatusEdit";
            resources.ApplyResources(this.tsmicStatusEdit, "tsmicStatusEdit");
            this.tsmicStatusEdit.Click += new System.EventHandler(this.tsmicStatusEdit_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiStatusNew
            // 
            this.tsmiStatusNew.Name = "tsmiStatusNew";
            resources.ApplyResources(this.tsmiStatusNew, "tsmiStatusNew");
            this.tsmiStatusNew.Click += new System.EventHandler(this.tsmiStatusNew_Click);
            // 
            // tsmiPaste
            // 
            resources.ApplyResources(this.tsmiPaste, "tsmiPaste");
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsActions
            // 
            this.tsActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.tsbtnOutlook,
            this.tsbtnPrint,
            this.cmdRefresh,
            this.toolStripSeparator3,
            this.tsbTody,
            this.toolStripSeparator2,
            this.cmdMonthView,
            this.cmdYearView,
            this.tsddbDetails,
            this.toolStripSeparator4,
            this.cmdOptions,
            this.tsmiOnlyPerformance,
            this.tsddContracts});
            resources.ApplyResources(this.tsActions, "tsActions");
            this.tsActions.Name = "tsActions";
            this.tsActions.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbtnOutlook
            // 
            this.tsbtnOutlook.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnOutlook, "tsbtnOutlook");
            this.tsbtnOutlook.Name = "tsbtnOutlook";
            this.tsbtnOutlook.Click += new System.EventHandler(this.btnOutlook_Click);
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnPrint, "tsbtnPrint");
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbTody
            // 
            this.tsbTody.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbTody, "tsbTody");
            this.tsbTody.Name = "tsbTody";
            this.tsbTody.Click += new System.EventHandler(this.tsmiToday_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // cmdMonthView
            // 
            this.cmdMonthView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdMonthView.Name = "cmdMonthView";
            resources.ApplyResources(this.cmdMonthView, "cmdMonthView");
            this.cmdMonthView.Click += new System.EventHandler(this.cmdMonthView_Click);
            // 
            // cmdYearView
            // 
            this.cmdYearView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdYearView.Name = "cmdYearView";
            resources.ApplyResources(this.cmdYearView, "cmdYearView");
            this.cmdYearView.Click += new System.EventHandler(this.cmdYearView_Click);
            // 
            // tsddbDetails
            // 
            this.tsddbDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbDetails.DropDownButtonWidth = 20;
            resources.ApplyResources(this.tsddbDetails, "tsddbDetails");
            this.tsddbDetails.Name = "tsddbDetails";
            this.tsddbDetails.ButtonClick += new System.EventHandler(this.tsddbDetails_ButtonClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // cmdOptions
            // 
            this.cmdOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAutoZoom,
            this.cmdShowBasicCastActivities,
            this.cmdCountAll});
            this.cmdOptions.Name = "cmdOptions";
            resources.ApplyResources(this.cmdOptions, "cmdOptions");
            // 
            // cmdAutoZoom
            // 
            this.cmdAutoZoom.CheckOnClick = true;
            this.cmdAutoZoom.Name = "cmdAutoZoom";
            resources.ApplyResources(this.cmdAutoZoom, "cmdAutoZoom");
            this.cmdAutoZoom.CheckedChanged += new System.EventHandler(this.cmdAutoZoom_CheckedChanged);
            this.cmdAutoZoom.Click += new System.EventHandler(this.cmdAutoZoom_Click);
            // 
            // cmdShowBasicCastActivities
            // 
            this.cmdShowBasicCastActivities.CheckOnClick = true;
            this.cmdShowBasicCastActivities.Name = "cmdShowBasicCastActivities";
            resources.ApplyResources(this.cmdShowBasicCastActivities, "cmdShowBasicCastActivities");
            this.cmdShowBasicCastActivities.Click += new System.EventHandler(this.cmdShowBasicCastActivities_Click);
            // 
            // cmdCountAll
            // 
            this.cmdCountAll.CheckOnClick = true;
            this.cmdCountAll.Name = "cmdCountAll";
            resources.ApplyResources(this.cmdCountAll, "cmdCountAll");
            this.cmdCountAll.CheckedChanged += new System.EventHandler(this.cmdCountAll_CheckedChanged);
            this.cmdCountAll.Click += new System.EventHandler(this.cmdCountAll_Click);
            // 
            // tsmiOnlyPerformance
            // 
            this.tsmiOnlyPerformance.CheckOnClick = true;
            this.tsmiOnlyPerformance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsmiOnlyPerformance, "tsmiOnlyPerformance");
            this.tsmiOnlyPerformance.Name = "tsmiOnlyPerformance";
            this.tsmiOnlyPerformance.CheckedChanged += new System.EventHandler(this.tsmiOnlyPerformance_CheckedChanged);
            // 
            // tsddContracts
            // 
            this.tsddContracts.Name = "tsddContracts";
            this.tsddContracts.NullText = "";
            resources.ApplyResources(this.tsddContracts, "tsddContracts");
            this.tsddContracts.Tree = null;
            // 
            // cboZoom
            // 
            this.cboZoom.FormattingEnabled = true;
            resources.ApplyResources(this.cboZoom, "cboZoom");
            this.cboZoom.Name = "cboZoom";
            this.cboZoom.SelectedValueChanged += new System.EventHandler(this.cboZoom_SelectedValueChanged);
            this.cboZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboZoom_KeyDown);
            this.cboZoom.Validating += new System.ComponentModel.CancelEventHandler(this.cboZoom_Validating);
            // 
            // plDetailViews
            // 
            resources.ApplyResources(this.plDetailViews, "plDetailViews");
            this.plDetailViews.Name = "plDetailViews";
            // 
            // ctrl_YearView1
            // 
            this.ctrl_YearView1.AllowEdit = false;
            this.ctrl_YearView1.Calender = null;
            this.ctrl_YearView1.CastType = null;
            this.ctrl_YearView1.CountAppointments = Jalbeno.Framework.CountAppointments.None;
            resources.ApplyResources(this.ctrl_YearView1, "ctrl_YearView1");
            this.ctrl_YearView1.ExemptionType = null;
            this.ctrl_YearView1.Name = "ctrl_YearView1";
            this.ctrl_YearView1.ResizeMode = false;
            this.ctrl_YearView1.Renderer.ShowTime = Jalbeno.Framework.ShowTimes.None;
            this.ctrl_YearView1.Renderer.Format = null;
            this.ctrl_YearView1.Renderer.UseHighlightText = true;
            this.ctrl_YearView1.GetNewAppointment += new System.EventHandler<Jalbeno.Framework.GetNewEventArgs>(this.ctrl_YearView1_GetNewAppointment);
            this.ctrl_YearView1.PasteAppointment += new System.EventHandler<Jalbeno.Framework.GetNewEventArgs>(this.ctrl_YearView1_PasteAppointment);
            this.ctrl_YearView1.EditAppointment += new System.EventHandler<Jalbeno.Framework.AppointmentEventArgs>(this.ctrl_YearView1_EditAppointment);
            this.ctrl_YearView1.DeleteAppointment += new System.EventHandler<Jalbeno.Framework.AppointmentEventArgs>(this.ctrl_YearView1_DeleteAppointment);
            this.ctrl_YearView1.CopyAppointment += new System.EventHandler<Jalbeno.Framework.AppointmentEventArgs>(this.ctrl_YearView1_CopyAppointment);
            // 
            // periodPicker
            // 
            this.periodPicker.AllowNull = true;
            this.periodPicker.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.periodPicker, "periodPicker");
            this.periodPicker.Name = "periodPicker";
            this.periodPicker.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.periodPicker.Periods = null;
            this.periodPicker.PeriodChanged += new Jalbeno.Framework.Forms.Controls.PeriodPicker.PeriodChangedEventHandler(this.periodPicker_PeriodChanged);
            // 
            // ctrlPersStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.plDetailViews);
            this.Controls.Add(this.cboZoom);
            this.Controls.Add(this.ctrl_YearView1);
            this.Controls.Add(this.ultraMonthViewSingle1);
            this.Controls.Add(this.periodPicker);
            this.Controls.Add(this.tsActions);
            this.Name = "ctrlPersStatus";
            this.Load += new System.EventHandler(this.frmPersStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraMonthViewSingle1)).EndInit();
            this.contex.ResumeLayout(false);
            this.tsActions.ResumeLayout(false);
            this.tsActions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle ultraMonthViewSingle1;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarLook ultraCalendarLook1;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo ultraCalendarInfo1;
        private System.Windows.Forms.ToolStrip tsActions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbTody;
        private System.Windows.Forms.ContextMenuStrip contex;
        private System.Windows.Forms.ToolStripMenuItem tsmicStatusDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmicStatusEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiStatusNew;
        private Jalbeno.Framework.Forms.YearView.ctrl_YearView ctrl_YearView1;
        private System.Windows.Forms.ComboBox cboZoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton cmdMonthView;
        private System.Windows.Forms.ToolStripButton cmdYearView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton cmdOptions;
        private System.Windows.Forms.ToolStripMenuItem cmdAutoZoom;
        private Jalbeno.Framework.Forms.Controls.PeriodPicker periodPicker;
        private System.Windows.Forms.ToolStripMenuItem cmdShowBasicCastActivities;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton tsmiOnlyPerformance;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripSplitButton tsddbDetails;
        private System.Windows.Forms.Panel plDetailViews;
        private System.Windows.Forms.ToolStripButton tsbtnOutlook;
        private System.Windows.Forms.ToolStripButton tsbtnPrint;
        private System.Windows.Forms.ToolStripMenuItem cmdCountAll;
        private Jalbeno.Core.Controls.Filter.DropDownTreeToolStripItem tsddContracts;
    }
}
