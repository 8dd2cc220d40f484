/*
 * Shows two grids of template dates so the user can tick which ones to take over: one for activity
 * dates matched against existing activities, one for simple dates. The caller must call
 * SetMatchedData before showing the dialog, because it creates the wrapper lists that both grids
 * bind to and that the Get methods later read. Each wrapper exposes its nested data as flat
 * properties, and grid columns bind to those properties through nameof. The same per-row
 * conditions drive the checkbox colour, the edit lock in BeforeEdit and the filter in the Get
 * methods, so a row that is coloured can neither be ticked nor returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Contract;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class MatchedTemplateDatesDialog : Form
    {
        #region Classes

        /// <summary>
        /// Row wrapper for one matched activity date. Every column of the activity grid binds to a
        /// property of this class by name, so renaming a property changes which column it feeds.
        /// Apart from IsMarked, each property reads through to the wrapped data, so the grid always
        /// shows its current values.
        /// </summary>
        [UsedImplicitly(ImplicitUseTargetFlags.Members)]
        private class ActivityDateGridData : IDataClass
        {
            readonly MatchedActivityTemplateDateData m_templateDateData;

            public ActivityDateGridData(MatchedActivityTemplateDateData templateDateData)
            {
                m_templateDateData = templateDateData;
            }

            public Boolean IsAlreadyAdded => m_templateDateData.IsAlreadyAdded;

            /// <summary>
            /// The only state the wrapper holds itself. It starts false, is set through the
            /// checkbox column, and is read by GetCheckedActivityDatesData.
            /// </summary>
            public Boolean IsMarked { get; set; }

            public ContractTemplateParameter.FirstOrLast FirstOrLast => m_templateDateData.ActivityTypeData.FirstOrLast;

            public ts_DataAuffTyp ActivityType => m_templateDateData.ActivityTypeData.ActivityType;

            public ts_DataAuff MatchedActivity => m_templateDateData.MatchedActivity;

            public MatchedActivityTemplateDateData TemplateDateData => m_templateDateData;

            public String LookupId => m_templateDateData.ActivityTypeData.LookupId;

            public Boolean IsMaturity => m_templateDateData.ActivityTypeData.IsMaturity;

            public String MaturityDescription => m_templateDateData.ActivityTypeData.MaturityDescription;

            public MaturityCostType? MaturityCostTypeValue => m_templateDateData.ActivityTypeData.MaturityCostTypeValue;

            public Boolean IsCostingDate => m_templateDateData.ActivityTypeData.IsCostingDate;

            #region IDataClass implementation - not used

            /// <summary>
            /// Reports success with an empty message and stores nothing. Together with IsNew and
            /// IsDirty being false, the grid sees every row as unchanged.
            /// </summary>
            public bool Save(out string message)
            {
                message = String.Empty;
                return true;
            }

            public bool IsNew => false;

            public bool IsDirty => false;

            public bool Delete()
            {
                return true;
            }

            public void RejectChanges()
            {
            }
        #endregion
    }

        /// <summary>
        /// Row wrapper for one matched simple date, built like ActivityDateGridData but with no
        /// matched activity. A row is therefore locked or coloured only when it was already added.
        /// </summary>
        [UsedImplicitly(ImplicitUseTargetFlags.Members)]
        private class SimpleDateGridData : IDataClass
        {
            readonly MatchedSimpleTemplateDateData m_templateDateData;

            public SimpleDateGridData(MatchedSimpleTemplateDateData templateDateData)
            {
                m_templateDateData = templateDateData;
            }

            public Boolean IsAlreadyAdded => m_templateDateData.IsAlreadyAdded;

            public Boolean IsMarked { get; set; }

            public String Note => m_templateDateData.SimpleDateData.Note;

            public MatchedSimpleTemplateDateData TemplateDateData => m_templateDateData;

            public String LookupId => m_templateDateData.SimpleDateData.LookupId;

            public Boolean IsMaturity => m_templateDateData.SimpleDateData.IsMaturity;

            public String MaturityDescription => m_templateDateData.SimpleDateData.MaturityDescription;

            public MaturityCostType? MaturityCostTypeValue => m_templateDateData.SimpleDateData.MaturityCostTypeValue;

            public Boolean IsCostingDate => m_templateDateData.SimpleDateData.IsCostingDate;

            #region IDataClass implementation - not used

            public bool Save(out string message)
            {
                message = String.Empty;
                return true;
            }

            public bool IsNew => false;

            public bool IsDirty => false;

            public bool Delete()
            {
                return true;
            }

            public void RejectChanges()
            {
            }

            #endregion
        }

        #endregion
        #region Members

        /// <summary>
        /// Both lists stay null until SetMatchedData runs, and the Get methods would fail before
        /// then. They hold the same wrapper objects the grids display, so ticks made in the grid
        /// are visible here.
        /// </summary>
        List<ActivityDateGridData> m_activityDateGridData;

        List<SimpleDateGridData> m_simpleDateGridData;

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because it creates the grid controls that the two
        /// Initialize methods then configure.
        /// </summary>
        public MatchedTemplateDatesDialog()
        {
            InitializeComponent();

            InitializeActivityDatesGrid();

            InitializeSimpleDatesGrid();
        }

        /// <summary>
        /// Editing is switched on for the grid as a whole so the checkbox column can be ticked,
        /// while every other column sets AllowEditing to false. Adding and deleting are off, so the
        /// rows stay exactly those passed to SetMatchedData.
        /// </summary>
        private void InitializeActivityDatesGrid()
        {
            dcgActivityDates.AllowAddNew = false;
            dcgActivityDates.AllowDelete = false;
            dcgActivityDates.AllowEditing = true;

            // The checkbox column has an empty caption, and its cell colour comes from
            // ActivityDateFontStyleAndColor, evaluated for each row's data object.
            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.IsMarked), String.Empty, typeof(Boolean))
            {
                FontStyleAndColor = ActivityDateFontStyleAndColor
            });


            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.FirstOrLast),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_FirstOrLast, typeof(ContractTemplateParameter.FirstOrLast)) {AllowEditing = false});
            
            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.ActivityType),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_ActivityType, typeof(ts_DataAuffTyp)) { AllowEditing = false });

            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.MatchedActivity),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_MatchedActivity, typeof(ts_DataAuff)) { AllowEditing = false });

            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.LookupId),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_LookupId, typeof(String)) { AllowEditing = false });

            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.IsMaturity),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_IsMaturity, typeof(Boolean)) { AllowEditing = false });

            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.MaturityDescription),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_MaturityDescription, typeof(String)) { AllowEditing = false });

            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.MaturityCostTypeValue),
                    Resources.MatchedTemplateDatesDialog_GridColumnCaption_MaturityCostType, typeof(MaturityCostType?)) { AllowEditing = false });

            dcgActivityDates.Columns.Add(new GridColumn(nameof(ActivityDateGridData.IsCostingDate),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_IsCostingDate, typeof(Boolean)) { AllowEditing = false });

            dcgActivityDates.Grid.HighLight = HighLightEnum.Never;

            // Rows that are unmatched or already added are locked here, not through the column
            // settings.
            dcgActivityDates.Grid.BeforeEdit += ActivityDatesGrid_BeforeEdit;
        }

        /// <summary>
        /// Mirrors the activity grid setup but with a Note column and no first/last, activity type
        /// or matched-activity columns. Its own BeforeEdit handler locks rows that were already
        /// added.
        /// </summary>
        void InitializeSimpleDatesGrid()
        {
            dcgSimpleDates.AllowAddNew = false;
            dcgSimpleDates.AllowDelete = false;
            dcgSimpleDates.AllowEditing = true;

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.IsMarked), String.Empty, typeof(Boolean))
            {
                FontStyleAndColor = SimpleDateFontStyleAndColor
            });

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.Note),
                Resources.MatchedTemplateDatesDialog_GridColumnCaption_Note, typeof(String)));

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.LookupId),
                Jalbeno.Kontakt.Properties.Resources.MatchedTemplateDatesDialog_GridColumnCaption_LookupId, typeof(String)) { AllowEditing = false });

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.IsMaturity),
                Jalbeno.Kontakt.Properties.Resources.MatchedTemplateDatesDialog_GridColumnCaption_IsMaturity, typeof(Boolean)) { AllowEditing = false });

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.MaturityDescription),
                Jalbeno.Kontakt.Properties.Resources.MatchedTemplateDatesDialog_GridColumnCaption_MaturityDescription, typeof(String)) { AllowEditing = false });

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.MaturityCostTypeValue),
                    Jalbeno.Kontakt.Properties.Resources.MatchedTemplateDatesDialog_GridColumnCaption_MaturityCostType, typeof(MaturityCostType?)) { AllowEditing = false });

            dcgSimpleDates.Columns.Add(new GridColumn(nameof(SimpleDateGridData.IsCostingDate),
                Jalbeno.Kontakt.Properties.Resources.MatchedTemplateDatesDialog_GridColumnCaption_IsCostingDate, typeof(Boolean)) { AllowEditing = false });

            dcgSimpleDates.Grid.HighLight = HighLightEnum.Never;

            dcgSimpleDates.Grid.BeforeEdit += SimpleDatesGridOnBeforeEdit;
        }

        private void SimpleDatesGridOnBeforeEdit(object sender, RowColEventArgs e)
        {
            // Row 0 is the fixed header row and has no bound data item behind it, so it is skipped
            // before the cast below.
            if (e.Row <= 0)
                return;

            var grid = (C1FlexGrid)sender;
            // For a bound grid, a row's DataSource is the wrapper object from
            // m_simpleDateGridData.
            var data = (SimpleDateGridData)grid.Rows[e.Row].DataSource;
            if (data.IsAlreadyAdded)
                e.Cancel = true;
        }

        /// <summary>
        /// The checks run in order, so the first match wins. A row with no matched activity is red
        /// even if it is also marked as already added. An added, matched row is green. Any other
        /// row gets null, which keeps the grid's default style.
        /// </summary>
        private FontStyleAndColor? ActivityDateFontStyleAndColor(Object o)
        {
            var data = (ActivityDateGridData)o;
            if (data.MatchedActivity == null)
                return new FontStyleAndColor
                {
                    Colors = new BackAndForeColor
                    {
                        BackColor = Color.Red
                    }
                };

            if (data.IsAlreadyAdded)
                return new FontStyleAndColor
                {
                    Colors = new BackAndForeColor
                    {
                        BackColor = Color.Green
                    }
                };

            return null;
        }

        /// <summary>
        /// Simple dates have no matched activity, so only the already-added case is coloured green.
        /// </summary>
        private FontStyleAndColor? SimpleDateFontStyleAndColor(Object o)
        {
            var data = (SimpleDateGridData)o;

            if (data.IsAlreadyAdded)
                return new FontStyleAndColor
                {
                    Colors = new BackAndForeColor
                    {
                        BackColor = Color.Green
                    }
                };

            return null;
        }

        /// <summary>
        /// Cancels editing under the same two conditions that colour the checkbox red or green, so
        /// coloured rows cannot be ticked.
        /// </summary>
        private void ActivityDatesGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e.Row <= 0)
                return;

            var grid = (C1FlexGrid)sender;
            var data = (ActivityDateGridData)grid.Rows[e.Row].DataSource;
            if (data.MatchedActivity == null || data.IsAlreadyAdded)
                e.Cancel = true;
        }

        /// <summary>
        /// Each input item is wrapped once, and both inputs are enumerated a single time by ToList.
        /// Calling this again replaces both lists and rebinds the grids, so any earlier ticks are
        /// lost.
        /// </summary>
        public void SetMatchedData(IEnumerable<MatchedActivityTemplateDateData> matchedDataList, IList<MatchedSimpleTemplateDateData> matchedSimpleTemplateDateData)
        {
            m_activityDateGridData = matchedDataList.Select(d => new ActivityDateGridData(d)).ToList();
            m_simpleDateGridData = matchedSimpleTemplateDateData.Select(d => new SimpleDateGridData(d)).ToList();

            dcgActivityDates.DataSource = m_activityDateGridData;
            dcgSimpleDates.DataSource = m_simpleDateGridData;
        }

        /// <summary>
        /// Applies the lock conditions again as well as IsMarked. For example, with an unmatched
        /// row, an already-added row and a ticked matched row, only the third is returned. The
        /// query is deferred, so IsMarked is read when the caller enumerates it.
        /// </summary>
        public IEnumerable<MatchedActivityTemplateDateData> GetCheckedActivityDatesData()
        {
            return m_activityDateGridData.Where(d => d.IsAlreadyAdded == false && d.MatchedActivity != null && d.IsMarked).Select(d => d.TemplateDateData);
        }

        /// <summary>
        /// Same filter as for activity dates, without the matched-activity condition.
        /// </summary>
        public IEnumerable<MatchedSimpleTemplateDateData> GetCheckedSimpleDatesData()
        {
            return m_simpleDateGridData.Where(d => d.IsAlreadyAdded == false && d.IsMarked).Select(d => d.TemplateDateData);
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            // The caller checks the DialogResult value to decide whether to read the checked data.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void MatchedTemplateDatesDialog_Load(object sender, EventArgs e)
        {
            // Only the activity grid is auto-sized when the form loads. The simple-dates grid
            // keeps the column widths set through the form's resources.
            dcgActivityDates.AutoSizeCols();
        }
    }
}
