/*
 * Edits the settings of a copy-duties job: an enable checkbox, a source and a target entry type
 * chosen from the basic cache, a set of checked departments, and a maximum day count. The
 * constructor fills the two dropdowns and the department list from the cache and ties each
 * editor's Enabled state to the checkbox. JobParameters packs the current editor values into a new
 * CopyDutiesJobParameters, or spreads a given one back onto the editors. ValidateData marks faulty
 * editors through the error provider, and it checks anything only while the job is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.Perso.Jobs;

namespace Jalbeno.Perso.Forms.Options
{
    public partial class RunCopyDutiesJobOptionsControl : UserControl
    {
        /// <summary>
        /// Maps each cached department to its position in clbcDepartments, so the Departments
        /// setter can check items by index. A department that is not a key here is silently left
        /// unchecked.
        /// </summary>
        private Dictionary<ts_DataDienstplanArten, int> m_departmentsLookup;

        public RunCopyDutiesJobOptionsControl()
        {
            InitializeComponent();
            // In the designer, only the bare controls are built, and no cache data is read.
            if (DesignUtilities.InDesignMode)
                return;
            InitializeBindings();
            InitializeSourceDropdown();
            InitializeTargetDropdown();
            InitializeDepartmensCheckedListBox();
        }

        private void InitializeDepartmensCheckedListBox()
        {
            ts_DataDienstplanArten_C departments = ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.Dienstplan_Arten);
            m_departmentsLookup = new Dictionary<ts_DataDienstplanArten, int>();
            // The index stored for each department matches its list position because items are
            // added in the same order as the cache. Dictionary.Add throws if two cached
            // departments compare equal.
            for (var i = 0; i < departments.Count; i++)
            {
                var department = departments[i];
                m_departmentsLookup.Add(department, i);
                clbcDepartments.Items.Add(department);
            }
        }


        private void InitializeTargetDropdown()
        {
            lueTarget.Properties.Columns.Add(new LookUpColumnInfo("Bezeichnung"));
            lueTarget.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            lueTarget.Properties.NullValuePrompt = Resources.RunCopyDutiesJobOptionsControl_TargetNullValuePrompt;
            lueTarget.Properties.NullText = Resources.RunCopyDutiesJobOptionsControl_TargetNullValuePrompt;
            lueTarget.Properties.ShowHeader = false;
            lueTarget.Properties.NullValuePromptShowForEmptyValue = true;
            lueTarget.Properties.DisplayMember = "Bezeichnung";

            // The target list holds only entry types with a nonzero DienstplanEintragArtId. The
            // source list holds only those equal to zero, so the two dropdowns never share an
            // entry.
            List<ts_DataDienstplanEintragArt> data = ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(ts_BasicData.ArtenDienstplan).Where(d => d.DienstplanEintragArtId != 0).ToList();
            lueTarget.Properties.DataSource = data;
        }

        private void InitializeSourceDropdown()
        {
            lueSource.Properties.Columns.Add(new LookUpColumnInfo("Bezeichnung"));
            lueSource.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            lueSource.Properties.NullValuePrompt = Resources.RunCopyDutiesJobOptionsControl_SourceNullValuePrompt;
            lueSource.Properties.NullText = Resources.RunCopyDutiesJobOptionsControl_SourceNullValuePrompt;
            lueSource.Properties.ShowHeader = false;
            lueSource.Properties.NullValuePromptShowForEmptyValue = true;
            lueSource.Properties.DisplayMember = "Bezeichnung";
            List<ts_DataDienstplanEintragArt> data = ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(ts_BasicData.ArtenDienstplan).Where(d => d.DienstplanEintragArtId == 0).ToList();
            lueSource.Properties.DataSource = data;
        }

        private void InitializeBindings()
        {
            // Each editor is enabled only while the checkbox is checked, so turning the job off
            // greys out all four editors.
            lueSource.Bind(l => l.Enabled, chkEnableCopyDutiesJob, c => c.Checked);
            lueTarget.Bind(l => l.Enabled, chkEnableCopyDutiesJob, c => c.Checked);
            clbcDepartments.Bind(l => l.Enabled, chkEnableCopyDutiesJob, c => c.Checked);
            txtMaxEditCount.Bind(l => l.Enabled, chkEnableCopyDutiesJob, c => c.Checked);
        }

        private void CopyDutiesOptionsControl_Load(object sender, EventArgs e)
        {
            if (DesignUtilities.InDesignMode)
                return;
        }

        public ts_DataDienstplanEintragArt Source
        {
            // The as cast yields null when nothing is selected, which ValidateData reports as a
            // missing source.
            get { return lueSource.EditValue as ts_DataDienstplanEintragArt; }
            private set { lueSource.EditValue = value; }
        }

        public ts_DataDienstplanEintragArt Target
        {
            get { return lueTarget.EditValue as ts_DataDienstplanEintragArt; }
            private set { lueTarget.EditValue = value; }
        }

        public bool IsJobEnabled
        {
            get { return chkEnableCopyDutiesJob.Checked; }
            set { chkEnableCopyDutiesJob.Checked = value; }
        }

        public List<ts_DataDienstplanArten> Departments
        {
            // Reads only the checked items and casts each Value back to a department, so the
            // result is empty when none are checked.
            get { return clbcDepartments.CheckedItems.OfType<CheckedListBoxItem>().Select(l => (ts_DataDienstplanArten) l.Value).ToList(); }
            private set
            {
                // A null list leaves the current checks untouched. Otherwise every item is
                // unchecked first, so afterwards exactly the known given departments are checked.
                if (value == null)
                    return;
                clbcDepartments.UnCheckAll();
                foreach (ts_DataDienstplanArten department in value)
                {
                    int index;
                    if (m_departmentsLookup.TryGetValue(department, out index))
                        clbcDepartments.SetItemChecked(index, true);
                }
            }
        }

        public int MaxDaysCount
        {
            get
            {
                int result;
                // Parses the displayed text rather than EditValue, and any failure returns -1. For
                // example, "12" gives 12, while an empty text or "1,000" gives -1, because
                // NumberStyles.Integer allows no group separators. ValidateData then rejects -1 as
                // not greater than zero.
                return int.TryParse(txtMaxEditCount.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out result) ? result : -1;
            }
            set { txtMaxEditCount.EditValue = value; }
        }

        public CopyDutiesJobParameters JobParameters
        {
            // Builds a new object from the editors on every read, so later edits do not change an
            // instance already handed out.
            get { return new CopyDutiesJobParameters {Departments = this.Departments, Source = this.Source, Target = this.Target, MaxDaysCount = this.MaxDaysCount}; }
            set
            {
                // A null value is ignored and keeps the current editor state.
                if (value == null)
                    return;
                Departments = value.Departments;
                Source = value.Source;
                Target = value.Target;
                MaxDaysCount = value.MaxDaysCount;
            }
        }

        public bool ValidateData()
        {
            // Old error marks are cleared first, so a disabled job passes with no marks left from
            // an earlier run.
            dxErrorProvider.ClearErrors();

            if (!IsJobEnabled)
                return true;

            if (Source == null)
                dxErrorProvider.SetError(lueSource, Resources.RunCopyDutiesJobOptionsControl_ValidateData_SourceMissing);
            else if (Source == Target)
                dxErrorProvider.SetError(lueSource, Resources.RunCopyDutiesJobOptionsControl_ValidateData_SourceAndTargetEqual);
            if (Target == null)
                dxErrorProvider.SetError(lueTarget, Resources.RunCopyDutiesJobOptionsControl_ValidateData_TargetMissing);
            // The checks are independent, so every faulty editor is marked in one pass. The method
            // returns true only when no mark was set.
            if (Departments.Count == 0)
                dxErrorProvider.SetError(clbcDepartments, Resources.RunCopyDutiesJobOptionsControl_ValidateData_DepartmentsMissing);
            if (MaxDaysCount <= 0)
                dxErrorProvider.SetError(txtMaxEditCount, Resources.RunCopyDutiesJobOptionsControl_ValidateData_MaxDaysInvalid);
            return !dxErrorProvider.HasErrors;
        }
    }
}
