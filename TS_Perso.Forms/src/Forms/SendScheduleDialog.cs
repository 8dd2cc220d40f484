/*
 * Modal dialog that asks for a department and a period and returns them in an OperationResult. The
 * constructor is private, so callers go through the static ShowDialog. It fills the department
 * list from the current user's departments and the season list from the basic cache, then
 * preselects the given department and period. The season lookup and the period picker are linked:
 * picking a season hands it to the picker's manager, and setting a period selects a season that
 * overlaps it.
 */
namespace Jalbeno.Perso.Forms
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Forms;
   using DevExpress.Utils;
   using DevExpress.XtraEditors;
   using DevExpress.XtraEditors.Controls;
   using Jalbeno.DataClasses.Dispo;
   using Jalbeno.DataClasses.Global;
   using Jalbeno.DataClasses.Perso;
   using Jalbeno.Framework;
   using Jalbeno.Framework.Tools;

   public partial class SendScheduleDialog : Form
   {
      private SendScheduleDialog()
      {
         InitializeComponent();
         InitializeDataBindings();
      }

      /// <summary>
      /// Both lookups show only the Name column without a header and do not accept a null edit
      /// value.
      /// </summary>
      private void InitializeDataBindings()
      {
         cboDepartment.Properties.DisplayMember = "Name";
         var column = new LookUpColumnInfo("Name");
         cboDepartment.Properties.Columns.Add(column);
         cboDepartment.Properties.AllowNullInput = DefaultBoolean.False;
         cboDepartment.Properties.ShowHeader = false;

         cboPeriods.Properties.DisplayMember = "Name";
         var periodColumn = new LookUpColumnInfo("Name");
         cboPeriods.Properties.Columns.Add(periodColumn);
         cboPeriods.Properties.AllowNullInput = DefaultBoolean.False;
         cboPeriods.Properties.ShowHeader = false;
      }

      /// <summary>
      /// Null when the lookup's value is not a ts_DataDienstplanArten.
      /// </summary>
      private ts_DataDienstplanArten Department
      {
         get { return ((cboDepartment.EditValue as ts_DataDienstplanArten)); }
         set { cboDepartment.EditValue = value; }
      }

      private Zeitraum? Period
      {
         get { return (extendedPeriodPickerVertical1.Manager.Period); }
         set
         {
            // With no season overlapping the period none is chosen. With several, the first one
            // returned is used. Assigning cboPeriods fires EditValueChanged, which loads the same
            // season again.
            if (value.HasValue)
            {
               ts_DataSpielzeit season = ts_DataSpielzeit_C.GetOverlappingSeasons(value.Value).FirstOrDefault();
               LoadPeriod(season);
               cboPeriods.EditValue = season;
            }
            extendedPeriodPickerVertical1.Manager.Period = value;
         }
      }

      /// <summary>
      /// The lists are loaded before Department and Period are assigned, so the lookups already
      /// have data sources when the preselected values are set.
      /// </summary>
      public static OperationResult<SendScheduleDialogResult> ShowDialog(ts_DataDienstplanArten department, Zeitraum period)
      {
         var dialog = new SendScheduleDialog();
         dialog.LoadDepartments(ts_evt.BasicCache.DepartmentOfCurrentUser);
         dialog.LoadPeriods();
         dialog.Department = department;
         dialog.Period = period;

         // Closing the window with its close box also returns Cancel, so only the OK button leads
         // to a result with data.
         if (dialog.ShowDialog() == DialogResult.Cancel)
            return (new OperationResult<SendScheduleDialogResult>(true));

         // Period.Value throws if the picker holds no period at this point.
         return (new OperationResult<SendScheduleDialogResult>(new SendScheduleDialogResult { Department = dialog.Department, Period = dialog.Period.Value }));
      }

      private void btnCancel_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }

      private void btnOK_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.OK;
         Close();
      }


      private void LoadDepartments(IList<ts_DataDienstplanArten> departments)
      {
         cboDepartment.Properties.DataSource = departments;
      }

      private void LoadPeriods()
      {
         // The season lookup's data source is the cached season collection.
         ts_DataSpielzeit_C seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season);
         cboPeriods.Properties.DataSource = seasons;
      }

      private void LoadPeriod(ts_DataSpielzeit season)
      {
         extendedPeriodPickerVertical1.Manager.Season = season;
      }

      /// <summary>
      /// Keeps the picker's season in step with the user's choice; a value that is not a
      /// ts_DataSpielzeit passes null.
      /// </summary>
      private void cboPeriods_EditValueChanged(object sender, EventArgs e)
      {
         LoadPeriod(cboPeriods.EditValue as ts_DataSpielzeit);
      }
   }

   /// <summary>
   /// Holds the department and period chosen in SendScheduleDialog, returned inside the
   /// OperationResult.
   /// </summary>
   public class SendScheduleDialogResult
   {
      public ts_DataDienstplanArten Department;
      public Zeitraum Period;
   }
}
