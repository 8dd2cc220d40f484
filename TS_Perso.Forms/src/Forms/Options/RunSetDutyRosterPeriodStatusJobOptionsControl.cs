/*
 * A WinForms user control edits the settings of a job that changes duty roster period statuses:
 * whether the job is enabled, the new status, the statuses a period must currently have, and a
 * number of passed days. The status list is read from the basic data cache twice, once as the
 * new-status dropdown's data source and once as the items of the checked list. The JobParameters
 * setter fills the editors and the getter reads them back, so the constructor's setup must run
 * first, because it builds the index lookup that restoring the checked statuses depends on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Perso.DutyRosterRelease;
using Jalbeno.Perso.Jobs;

namespace Jalbeno.Perso.Forms.Options
{
    public class RunSetDutyRosterPeriodStatusJobOptionsControl : UserControl
    {
        /// <summary>
        /// Set to a new empty list whenever non-null job parameters are assigned.
        /// </summary>
        private List<SetDutyRosterPeriodStatusJobWorkflow> m_workflows;
        /// <summary>
        /// Maps each status object to the index of its item in clbcRequiredCurrentStatus, so
        /// checked states can be restored by index.
        /// </summary>
        private Dictionary<ts_DataDutyRosterPeriodStatus, int> m_statusLookup;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Label lblRequiredCurrentStatus;
        private System.Windows.Forms.Label lblNewStatus;
        private System.Windows.Forms.Label lblPassedNumberOfDays;
        private DevExpress.XtraEditors.CheckedListBoxControl clbcRequiredCurrentStatus;
        private DevExpress.XtraEditors.LookUpEdit lueNewStatus;
        private DevExpress.XtraEditors.TextEdit txtPassedNumberOfDays;
        private System.Windows.Forms.Label lblDescription;

        public RunSetDutyRosterPeriodStatusJobOptionsControl()
        {
            InitializeComponent();

            // In the designer the cache is not queried and no bindings are made; only the layout
            // from InitializeComponent exists.
            if (DesignUtilities.InDesignMode)
                return;

            this.InitializeBindings();
            this.InitializeNewStatusDropdown();
            this.InitializeCurrentRequiredStatusCheckedListBox();
        }

        private void InitializeCurrentRequiredStatusCheckedListBox()
        {
            var values = ts_evt.BasicCache.GetData_C<ts_DataDutyRosterPeriodStatus_C>(ts_BasicData.DutyRosterPeriodStatus);

            this.m_statusLookup = new Dictionary<ts_DataDutyRosterPeriodStatus, int>();

            // Items are added in the same order as the lookup entries to a list that starts empty,
            // so entry i is item i; Dictionary.Add throws if the cache returns two equal statuses.
            for (int i = 0; i < values.Count; i++)
            {
                this.m_statusLookup.Add(values[i], i);
                this.clbcRequiredCurrentStatus.Items.Add(
                    values[i]);
            }
        }

        private void InitializeNewStatusDropdown()
        {
            this.lueNewStatus.Properties.Columns.Add(
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            // With null input allowed, the user can clear the selection, and the NewStatus getter
            // then returns null.
            this.lueNewStatus.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lueNewStatus.Properties.NullValuePrompt = Properties.Resources.RunSetDutyRosterPeriodStatusJobOptionsControl_NewStatusNullValuePrompt;
            this.lueNewStatus.Properties.NullText = Properties.Resources.RunSetDutyRosterPeriodStatusJobOptionsControl_NewStatusNullValuePrompt;
            this.lueNewStatus.Properties.ShowHeader = false;
            this.lueNewStatus.Properties.NullValuePromptShowForEmptyValue = true;
            this.lueNewStatus.Properties.DisplayMember = "Name";
            this.lueNewStatus.Properties.DataSource =
                ts_evt.BasicCache.GetData_C<ts_DataDutyRosterPeriodStatus_C>(ts_BasicData.DutyRosterPeriodStatus);
        }


        private void InitializeBindings()
        {
            // Each of the three editors gets its Enabled property tied to chkEnabled.Checked, so
            // unchecking the box disables all of them.
            this.clbcRequiredCurrentStatus.Bind(
                c => c.Enabled,
                this.chkEnabled,
                c => c.Checked);
            this.lueNewStatus.Bind(
                c => c.Enabled,
                this.chkEnabled,
                c => c.Checked);
            this.txtPassedNumberOfDays.Bind(
                c => c.Enabled,
                this.chkEnabled,
                c => c.Checked);
        }

        public bool IsJobEnabled
        {
            get { return this.chkEnabled.Checked; }
            set { this.chkEnabled.Checked = value; }
        }

        public ts_DataDutyRosterPeriodStatus NewStatus
        {
            // Yields null when nothing is selected or when EditValue is not a status object.
            get { return this.lueNewStatus.EditValue as ts_DataDutyRosterPeriodStatus; }
            private set { this.lueNewStatus.EditValue = value; }
        }

        public List<ts_DataDutyRosterPeriodStatus> RequiredCurrentStatus
        {
            get
            {
                // Keeps only checked entries that are CheckedListBoxItem instances and casts each
                // Value back to a status, in list order.
                return this.clbcRequiredCurrentStatus
                    .CheckedItems
                    .OfType<DevExpress.XtraEditors.Controls.CheckedListBoxItem>()
                    .Select(l => (ts_DataDutyRosterPeriodStatus)l.Value)
                    .ToList();
            }
            private set
            {
                // A null list leaves the current checks untouched, while an empty list clears them
                // all.
                if (value == null)
                    return;

                this.clbcRequiredCurrentStatus.UnCheckAll();

                int correspondingIndex;
                // A status that is not a key in m_statusLookup is skipped rather than added.
                foreach (var check in value)
                    if (this.m_statusLookup.TryGetValue(check, out correspondingIndex))
                        this.clbcRequiredCurrentStatus.SetItemChecked(correspondingIndex, true);
            }
        }

        public int PassedNumberOfDays
        {
            get
            {
                int value;
                // Parses the displayed text with the current culture, so "12" gives 12 and empty
                // or non-numeric text gives -1.
                return int.TryParse(this.txtPassedNumberOfDays.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out value)
                    ? value
                    : -1;
            }
            set { this.txtPassedNumberOfDays.EditValue = value; }
        }

        public SetDutyRosterPeriodStatusJobParameters JobParameters
        {
            get
            {
                // Builds a new object on each call; the enabled flag is not part of it and is read
                // through IsJobEnabled.
                return new SetDutyRosterPeriodStatusJobParameters
                {
                    NewStatus = this.NewStatus,
                    PassedNumberOfDays = this.PassedNumberOfDays,
                    RequiredCurrentStatus = this.RequiredCurrentStatus
                };
            }
            set
            {
                // A null value is ignored and leaves every editor as it was.
                if (value != null)
                {
                    this.NewStatus = value.NewStatus;
                    this.PassedNumberOfDays = value.PassedNumberOfDays;
                    this.RequiredCurrentStatus = value.RequiredCurrentStatus;
                    this.m_workflows = new List<SetDutyRosterPeriodStatusJobWorkflow>();
                }
            }
        }

        private void RunSetDutyRosterPeriodStatusJobOptionsControl_Load(object sender, EventArgs e)
        {
            if (DesignUtilities.InDesignMode)
                return;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, never from
            // a finalizer.
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and applies their localized text, layout and the days mask
        /// from resources; the DevExpress editors are wrapped in BeginInit/EndInit and layout is
        /// suspended until all settings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunSetDutyRosterPeriodStatusJobOptionsControl));
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.lblRequiredCurrentStatus = new System.Windows.Forms.Label();
            this.lblNewStatus = new System.Windows.Forms.Label();
            this.lblPassedNumberOfDays = new System.Windows.Forms.Label();
            this.clbcRequiredCurrentStatus = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lueNewStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.txtPassedNumberOfDays = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.clbcRequiredCurrentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueNewStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassedNumberOfDays.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEnabled
            // 
            resources.ApplyResources(this.chkEnabled, "chkEnabled");
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // lblRequiredCurrentStatus
            // 
            resources.ApplyResources(this.lblRequiredCurrentStatus, "lblRequiredCurrentStatus");
            this.lblRequiredCurrentStatus.Name = "lblRequiredCurrentStatus";
            // 
            // lblNewStatus
            // 
            resources.ApplyResources(this.lblNewStatus, "lblNewStatus");
            this.lblNewStatus.Name = "lblNewStatus";
            // 
            // lblPassedNumberOfDays
            // 
            resources.ApplyResources(this.lblPassedNumberOfDays, "lblPassedNumberOfDays");
            this.lblPassedNumberOfDays.Name = "lblPassedNumberOfDays";
            // 
            // clbcRequiredCurrentStatus
            // 
            resources.ApplyResources(this.clbcRequiredCurrentStatus, "clbcRequiredCurrentStatus");
            this.clbcRequiredCurrentStatus.Name = "clbcRequiredCurrentStatus";
            // 
            // lueNewStatus
            // 
            resources.ApplyResources(this.lueNewStatus, "lueNewStatus");
            this.lueNewStatus.Name = "lueNewStatus";
            this.lueNewStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueNewStatus.Properties.Buttons"))))});
            // 
            // txtPassedNumberOfDays
            // 
            resources.ApplyResources(this.txtPassedNumberOfDays, "txtPassedNumberOfDays");
            this.txtPassedNumberOfDays.Name = "txtPassedNumberOfDays";
            this.txtPassedNumberOfDays.Properties.Mask.EditMask = resources.GetString("txtPassedNumberOfDays.Properties.Mask.EditMask");
            this.txtPassedNumberOfDays.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtPassedNumberOfDays.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // RunSetDutyRosterPeriodStatusJobOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtPassedNumberOfDays);
            this.Controls.Add(this.lueNewStatus);
            this.Controls.Add(this.clbcRequiredCurrentStatus);
            this.Controls.Add(this.lblPassedNumberOfDays);
            this.Controls.Add(this.lblNewStatus);
            this.Controls.Add(this.lblRequiredCurrentStatus);
            this.Controls.Add(this.chkEnabled);
            this.Name = "RunSetDutyRosterPeriodStatusJobOptionsControl";
            this.Load += new System.EventHandler(this.RunSetDutyRosterPeriodStatusJobOptionsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clbcRequiredCurrentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueNewStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassedNumberOfDays.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
