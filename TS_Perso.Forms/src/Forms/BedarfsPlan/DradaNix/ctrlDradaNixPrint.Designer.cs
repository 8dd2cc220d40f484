namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    partial class ctrlDradaNixPrint
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDradaNixPrint));
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek1 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Sunday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek2 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Monday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek3 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Tuesday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek4 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Wednesday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek5 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Thursday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek6 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Friday);
            Infragistics.Win.UltraWinSchedule.DayOfWeek dayOfWeek7 = new Infragistics.Win.UltraWinSchedule.DayOfWeek(System.DayOfWeek.Saturday);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.calendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.calendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.gbTaskTypes = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lblActiityTasksInfo = new System.Windows.Forms.Label();
            this.chkActivityBound = new System.Windows.Forms.CheckBox();
            this.chkDailyTasks = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.gbSorting = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkGroupCountdowns = new System.Windows.Forms.CheckBox();
            this.cboGrouping = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gbPeriod = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.monthCalendar = new Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti();
            this.cboSeason = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbGeneralSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlSettings = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkNotes = new System.Windows.Forms.CheckBox();
            this.btnSettings = new System.Windows.Forms.Button();
            this.rbIncludeUnassignedTasks = new System.Windows.Forms.RadioButton();
            this.rbIncludeAllTasks = new System.Windows.Forms.RadioButton();
            this.rbIncludeAssignedTasks = new System.Windows.Forms.RadioButton();
            this.cboDepartment = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.bsDisplaySettings = new System.Windows.Forms.BindingSource(this.components);
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTaskTypes)).BeginInit();
            this.gbTaskTypes.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSorting)).BeginInit();
            this.gbSorting.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPeriod)).BeginInit();
            this.gbPeriod.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneralSettings)).BeginInit();
            this.gbGeneralSettings.SuspendLayout();
            this.gbpnlSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDisplaySettings)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // calendarInfo
            // 
            this.calendarInfo.AllowAllDayEvents = false;
            dayOfWeek1.IsWorkDay = true;
            dayOfWeek1.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek2.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek3.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek4.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek5.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek6.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            dayOfWeek7.IsWorkDay = true;
            dayOfWeek7.WorkDayEndTime = new System.DateTime(2001, 12, 31, 23, 0, 0, 0);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek1);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek2);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek3);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek4);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek5);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek6);
            this.calendarInfo.DaysOfWeek.Add(dayOfWeek7);
            this.calendarInfo.LogicalDayOffset = System.TimeSpan.Parse("05:00:00");
            this.calendarInfo.MaxSelectedDays = 50;
            // 
            // calendarLook
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            this.calendarLook.MonthAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.calendarLook.MonthHeaderAppearance = appearance2;
            this.calendarLook.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.Office2003;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel3, "ultraExpandableGroupBoxPanel3");
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.gbTaskTypes);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.gbSorting);
            this.panel6.Controls.Add(this.panel4);
            this.panel6.Controls.Add(this.gbPeriod);
            this.panel6.Controls.Add(this.panel2);
            this.panel6.Controls.Add(this.gbGeneralSettings);
            this.panel6.Name = "panel6";
            // 
            // gbTaskTypes
            // 
            this.gbTaskTypes.ContentPadding.Bottom = 6;
            this.gbTaskTypes.ContentPadding.Left = 6;
            this.gbTaskTypes.ContentPadding.Right = 6;
            this.gbTaskTypes.ContentPadding.Top = 6;
            this.gbTaskTypes.Controls.Add(this.ultraExpandableGroupBoxPanel5);
            resources.ApplyResources(this.gbTaskTypes, "gbTaskTypes");
            this.gbTaskTypes.ExpandedSize = new System.Drawing.Size(237, 208);
            this.gbTaskTypes.Name = "gbTaskTypes";
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            this.ultraExpandableGroupBoxPanel5.Controls.Add(this.panel8);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel5, "ultraExpandableGroupBoxPanel5");
            this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Controls.Add(this.lblActiityTasksInfo);
            this.panel8.Controls.Add(this.chkActivityBound);
            this.panel8.Controls.Add(this.chkDailyTasks);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // lblActiityTasksInfo
            // 
            resources.ApplyResources(this.lblActiityTasksInfo, "lblActiityTasksInfo");
            this.lblActiityTasksInfo.Name = "lblActiityTasksInfo";
            // 
            // chkActivityBound
            // 
            resources.ApplyResources(this.chkActivityBound, "chkActivityBound");
            this.chkActivityBound.Checked = true;
            this.chkActivityBound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActivityBound.Name = "chkActivityBound";
            this.chkActivityBound.UseVisualStyleBackColor = true;
            // 
            // chkDailyTasks
            // 
            resources.ApplyResources(this.chkDailyTasks, "chkDailyTasks");
            this.chkDailyTasks.Checked = true;
            this.chkDailyTasks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDailyTasks.Name = "chkDailyTasks";
            this.chkDailyTasks.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // gbSorting
            // 
            this.gbSorting.ContentPadding.Bottom = 6;
            this.gbSorting.ContentPadding.Left = 6;
            this.gbSorting.ContentPadding.Right = 6;
            this.gbSorting.ContentPadding.Top = 6;
            this.gbSorting.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            resources.ApplyResources(this.gbSorting, "gbSorting");
            this.gbSorting.ExpandedSize = new System.Drawing.Size(292, 115);
            this.gbSorting.Name = "gbSorting";
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Controls.Add(this.panel3);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel4, "ultraExpandableGroupBoxPanel4");
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.chkGroupCountdowns);
            this.panel3.Controls.Add(this.cboGrouping);
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // chkGroupCountdowns
            // 
            resources.ApplyResources(this.chkGroupCountdowns, "chkGroupCountdowns");
            this.chkGroupCountdowns.Checked = true;
            this.chkGroupCountdowns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGroupCountdowns.Name = "chkGroupCountdowns";
            this.chkGroupCountdowns.UseVisualStyleBackColor = true;
            // 
            // cboGrouping
            // 
            this.cboGrouping.AllowNull = true;
            resources.ApplyResources(this.cboGrouping, "cboGrouping");
            this.cboGrouping.AutoComplete = false;
            this.cboGrouping.AutoDropdown = false;
            this.cboGrouping.BackColorEven = System.Drawing.Color.White;
            this.cboGrouping.BackColorOdd = System.Drawing.Color.White;
            this.cboGrouping.ColumnWidthDefault = 75;
            this.cboGrouping.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboGrouping.ExtendLastColumn = false;
            this.cboGrouping.FormattingEnabled = true;
            this.cboGrouping.LinkedColumnIndex = 0;
            this.cboGrouping.LinkedTextBox = null;
            this.cboGrouping.Name = "cboGrouping";
            this.cboGrouping.NoAutoCompleteEvent = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // gbPeriod
            // 
            this.gbPeriod.ContentPadding.Bottom = 6;
            this.gbPeriod.ContentPadding.Left = 6;
            this.gbPeriod.ContentPadding.Right = 6;
            this.gbPeriod.ContentPadding.Top = 6;
            this.gbPeriod.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            resources.ApplyResources(this.gbPeriod, "gbPeriod");
            this.gbPeriod.ExpandedSize = new System.Drawing.Size(292, 211);
            this.gbPeriod.Name = "gbPeriod";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.panel5);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel2, "ultraExpandableGroupBoxPanel2");
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.monthCalendar);
            this.panel5.Controls.Add(this.cboSeason);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // monthCalendar
            // 
            this.monthCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.monthCalendar.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            this.monthCalendar.CalendarInfo = this.calendarInfo;
            this.monthCalendar.CalendarLook = this.calendarLook;
            resources.ApplyResources(this.monthCalendar, "monthCalendar");
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.UseAlternateMonthAppearances = true;
            this.monthCalendar.UseAlternateSelectedDateRanges = true;
            this.monthCalendar.WeekNumbersVisible = true;
            // 
            // cboSeason
            // 
            this.cboSeason.AllowNull = true;
            resources.ApplyResources(this.cboSeason, "cboSeason");
            this.cboSeason.AutoComplete = false;
            this.cboSeason.AutoDropdown = false;
            this.cboSeason.BackColorEven = System.Drawing.Color.White;
            this.cboSeason.BackColorOdd = System.Drawing.Color.White;
            this.cboSeason.ColumnWidthDefault = 75;
            this.cboSeason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboSeason.ExtendLastColumn = false;
            this.cboSeason.FormattingEnabled = true;
            this.cboSeason.LinkedColumnIndex = 0;
            this.cboSeason.LinkedTextBox = null;
            this.cboSeason.Name = "cboSeason";
            this.cboSeason.NoAutoCompleteEvent = false;
            this.cboSeason.SelectedValueChanged += new System.EventHandler(this.cboSeason_SelectedValueChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // gbGeneralSettings
            // 
            this.gbGeneralSettings.ContentPadding.Bottom = 6;
            this.gbGeneralSettings.ContentPadding.Left = 6;
            this.gbGeneralSettings.ContentPadding.Right = 6;
            this.gbGeneralSettings.ContentPadding.Top = 6;
            this.gbGeneralSettings.Controls.Add(this.gbpnlSettings);
            resources.ApplyResources(this.gbGeneralSettings, "gbGeneralSettings");
            this.gbGeneralSettings.ExpandedSize = new System.Drawing.Size(275, 160);
            this.gbGeneralSettings.Name = "gbGeneralSettings";
            // 
            // gbpnlSettings
            // 
            this.gbpnlSettings.Controls.Add(this.panel1);
            resources.ApplyResources(this.gbpnlSettings, "gbpnlSettings");
            this.gbpnlSettings.Name = "gbpnlSettings";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.chkNotes);
            this.panel1.Controls.Add(this.btnSettings);
            this.panel1.Controls.Add(this.rbIncludeUnassignedTasks);
            this.panel1.Controls.Add(this.rbIncludeAllTasks);
            this.panel1.Controls.Add(this.rbIncludeAssignedTasks);
            this.panel1.Controls.Add(this.cboDepartment);
            this.panel1.Controls.Add(this.lblDepartment);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkNotes
            // 
            resources.ApplyResources(this.chkNotes, "chkNotes");
            this.chkNotes.Name = "chkNotes";
            this.chkNotes.UseVisualStyleBackColor = true;
            // 
            // btnSettings
            // 
            resources.ApplyResources(this.btnSettings, "btnSettings");
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // rbIncludeUnassignedTasks
            // 
            resources.ApplyResources(this.rbIncludeUnassignedTasks, "rbIncludeUnassignedTasks");
            this.rbIncludeUnassignedTasks.Name = "rbIncludeUnassignedTasks";
            this.rbIncludeUnassignedTasks.TabStop = true;
            this.rbIncludeUnassignedTasks.UseVisualStyleBackColor = true;
            // 
            // rbIncludeAllTasks
            // 
            resources.ApplyResources(this.rbIncludeAllTasks, "rbIncludeAllTasks");
            this.rbIncludeAllTasks.Checked = true;
            this.rbIncludeAllTasks.Name = "rbIncludeAllTasks";
            this.rbIncludeAllTasks.TabStop = true;
            this.rbIncludeAllTasks.UseVisualStyleBackColor = true;
            // 
            // rbIncludeAssignedTasks
            // 
            resources.ApplyResources(this.rbIncludeAssignedTasks, "rbIncludeAssignedTasks");
            this.rbIncludeAssignedTasks.Name = "rbIncludeAssignedTasks";
            this.rbIncludeAssignedTasks.TabStop = true;
            this.rbIncludeAssignedTasks.UseVisualStyleBackColor = true;
            // 
            // cboDepartment
            // 
            this.cboDepartment.AllowNull = true;
            resources.ApplyResources(this.cboDepartment, "cboDepartment");
            this.cboDepartment.AutoComplete = false;
            this.cboDepartment.AutoDropdown = false;
            this.cboDepartment.BackColorEven = System.Drawing.Color.White;
            this.cboDepartment.BackColorOdd = System.Drawing.Color.White;
            this.cboDepartment.ColumnWidthDefault = 75;
            this.cboDepartment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboDepartment.ExtendLastColumn = false;
            this.cboDepartment.FormattingEnabled = true;
            this.cboDepartment.LinkedColumnIndex = 0;
            this.cboDepartment.LinkedTextBox = null;
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.NoAutoCompleteEvent = false;
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartment.Name = "lblDepartment";
            // 
            // ctrlDradaNixPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel6);
            this.MaximumSize = new System.Drawing.Size(310, 6000);
            this.MinimumSize = new System.Drawing.Size(310, 620);
            this.Name = "ctrlDradaNixPrint";
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbTaskTypes)).EndInit();
            this.gbTaskTypes.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSorting)).EndInit();
            this.gbSorting.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPeriod)).EndInit();
            this.gbPeriod.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.monthCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneralSettings)).EndInit();
            this.gbGeneralSettings.ResumeLayout(false);
            this.gbpnlSettings.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDisplaySettings)).EndInit();
            this.ResumeLayout(false);
        }

        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo calendarInfo;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarLook calendarLook;
        private System.Windows.Forms.Panel panel6;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbSorting;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private System.Windows.Forms.Panel panel3;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboGrouping;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbPeriod;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Panel panel5;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti monthCalendar;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboSeason;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbGeneralSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlSettings;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbIncludeUnassignedTasks;
        private System.Windows.Forms.RadioButton rbIncludeAllTasks;
        private System.Windows.Forms.RadioButton rbIncludeAssignedTasks;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboDepartment;
        private System.Windows.Forms.Label lblDepartment;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbTaskTypes;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox chkActivityBound;
        private System.Windows.Forms.CheckBox chkDailyTasks;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.BindingSource bsDisplaySettings;
        private System.Windows.Forms.CheckBox chkGroupCountdowns;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Label lblActiityTasksInfo;
        private System.Windows.Forms.CheckBox chkNotes;
    }
}
