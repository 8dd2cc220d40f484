/*
 * Adds a department selection, a reference date and an employee-or-extern choice to a
 * PersonFilter. LoadData sets the flag once; until then AddFilterConditions leaves the filter
 * unchanged and HasCondition is false. ResetFilter only unchecks the tree.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contact.Forms.Filter
{
	public partial class DepartmentFilterControl : UserControl, IPersonFilterControl
	{
		private bool m_isInitialized;

		public DepartmentFilterControl()
		{
			InitializeComponent();
			ctrlDepartmentTreeView1.NoChecketItemsAsEmptyList = true;
		}

		public void LoadData()
		{
			// Runs only once, so later calls keep the user's current choices instead of refilling
			// the controls.
			if (m_isInitialized)
				return;

			dtpDate.Value = DateTime.Today;
			ctrlDepartmentTreeView1.Fill(DataClasses.Global.ts_evt.ModulFlag);
			cboEmployeeOrGuest.SetEnum<EmployeeOrExtern>();
			m_isInitialized = true;
		}

		public string Caption => Contact.Forms.Properties.Resources.ContractTypeFilterControl_Caption;

		public int Sort => 11;

		public void AddFilterConditions(PersonFilter filter)
		{
			Requires.NotNull(filter, "filter");
			if (!m_isInitialized)
				return;

			// A null result from the tree is replaced by the full department list, and an empty
			// list sets the filter's departments to null.
			var selectedDepartments = ctrlDepartmentTreeView1.Departments;
			if (selectedDepartments == null)
				filter.Departments = ctrlDepartmentTreeView1.AllDepartments;
			else if (selectedDepartments.Count == 0)
				filter.Departments = null;
			else
				filter.Departments = selectedDepartments;

			// Uses today if the picker holds no date.
			filter.Period = new Zeitraum(dtpDate.Value ?? DateTime.Today);
			filter.EmployeeOrExtern = (EmployeeOrExtern)cboEmployeeOrGuest.EditValue;
		}

		public bool HasCondition => m_isInitialized && (ctrlDepartmentTreeView1.Departments == null || ctrlDepartmentTreeView1.Departments.Count > 0);

		public void ResetFilter()
		{
			ctrlDepartmentTreeView1.SetAllCheckState(false);
			ctrlDepartmentTreeView1.Refresh();
		}
	}
}
