/*
 * A dialog that edits a DradaNixPrintFilter for printing. Most controls are bound to the filter's
 * properties through bsData, so their edits land in the filter directly. The workgroups are the
 * exception: setting Filter copies them into the checked list box, and OK writes them back into
 * the filter before closing. The caller sets Filter before showing the dialog and reads it again
 * after OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
	public partial class frmDradaNixPrintSettings : Form
	{
		/// <summary>
		/// Creates a new instance of the frmDradaNixPrintSettings class.
		/// </summary>
		public frmDradaNixPrintSettings()
		{
			InitializeComponent();

			this.pbIcon.Image = (System.Drawing.Image)ImageResources.Preferences;
			InitializeDataBindings();
		}

		void InitializeDataBindings()
		{
			// The DataSource is a type, not an instance, so the bindings below can be created
			// before any filter exists. The Filter setter later swaps in the real object.
			bsData.DataSource = typeof(DradaNixPrintFilter);
			
			cboGrouping.ColumnNames = "Value";
			cboGrouping.ValueMember = "Key";
			cboGrouping.DisplayMember = "Value";
			cboGrouping.ColumnWidths = "80";
			cboGrouping.ExtendLastColumn = true;
			// The items expose Key and Value, so SelectedValue yields the enum key that is bound
			// to Sort, while the list shows the Value text.
			cboGrouping.DataSource = ts_Tools.EnumToList<DradaNixReportSort>();

			cboGrouping.DataBindings.Add("SelectedValue", bsData, "Sort");
			chkGroupCountdowns.DataBindings.Add("Checked", bsData, "GroupCountdowns");

			chkActivityBound.DataBindings.Add("Checked", bsData, "PrintActivityTasks");
			chkDailyTasks.DataBindings.Add("Checked", bsData, "PrintDailyTasks");

			ctrlActivityCategoriesTreeView.DataBindings.Add("ActiveNodeNames", bsData, "ActivityTypeNames");

			chkWithoutEmptyRows.DataBindings.Add("Checked", bsData, "PrintWithoutEmptyRows");
			chkPrintShifts.DataBindings.Add("Checked", bsData, "PrintShifts");
			chkShowPeriodNotes.DataBindings.Add("Checked", bsData, "PrintNotes");
			// Unlike the other bindings, this one uses OnPropertyChanged, so each spin of the
			// value reaches EmptyRowCountPerDay at once instead of only on validation.
			nudEmptyRowsPerCount.DataBindings.Add("Value", bsData, "EmptyRowCountPerDay", true, DataSourceUpdateMode.OnPropertyChanged);

			txtHeader.DataBindings.Add("Text", bsData, "HeaderFormat");
		}

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		/// <value>The filter.</value>
		public DradaNixPrintFilter Filter
		{
			get
			{
				// This yields null while the DataSource is still the type set in
				// InitializeDataBindings.
				return bsData.DataSource as DradaNixPrintFilter;
			}
			set
			{
				bsData.DataSource = value;
				UpdateWorkgroupsLb(value);
			}
		}

		/// <summary>
		/// Updates the list box with the specified filter.
		/// </summary>
		/// <param name="filter">The filter.</param>
		private void UpdateWorkgroupsLb(DradaNixPrintFilter filter)
		{
			this.chklbWorkgroups.Items.Clear();
			
			// Each dictionary key becomes one item, and its bool value sets that item's check
			// state.
			foreach(var workgroup in filter.Workgroups)
			{
				chklbWorkgroups.Items.Add(workgroup.Key, workgroup.Value);
			}
		}
		
		/// <summary>
		/// Updates the filter with the specified filter.
		/// </summary>
		/// <param name="filter">The filter.</param>
		private void UpdateFilter(DradaNixPrintFilter filter)
		{
			Dictionary<ts_DataABGruppe, bool> selectedWorkgroups = new Dictionary<ts_DataABGruppe, bool>();
			// Builds a new dictionary of every item mapped to its check state. Keys stay unique
			// because the items came from the keys of a dictionary.
			foreach(object item in chklbWorkgroups.Items)
			{
				selectedWorkgroups.Add((ts_DataABGruppe)item, chklbWorkgroups.CheckedItems.Contains(item));
			}
			filter.Workgroups = selectedWorkgroups;
		}

		
		#region event handling
		private void btnCancel_Click( object sender, EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOK_Click( object sender, EventArgs e )
		{
			// Only the workgroups need copying here, because the bound controls have already
			// written their values into the filter.
			UpdateFilter(this.Filter);

			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void chkActivityBound_CheckedChanged(object sender, EventArgs e)
		{
			// The category tree can only be edited while activity-bound tasks are selected for
			// printing.
			this.ctrlActivityCategoriesTreeView.Enabled = chkActivityBound.Checked;
		}
		#endregion
	}
}
