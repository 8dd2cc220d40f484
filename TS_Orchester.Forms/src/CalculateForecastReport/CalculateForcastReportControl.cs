/*
 * Builds a settings object from a single lookup selection for a forecast report. On load it sets
 * the lookup to show only the Name column with a blank null display, then fills it from the basic
 * cache. Only entries whose group has an Abrufmodul permission entry flagged with the TS_Dispo
 * module appear, sorted by name, and the first is selected. GetSettings later reads the selection
 * back.
 */
namespace Jalbeno.Orchester.Forms.CalculateForecastReport
{
	using System.Data;
	using DevExpress.XtraEditors.Controls;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using Jalbeno.Framework.Annotations;
	using Jalbeno.Framework.Extensions;
	using Jalbeno.Framework.Forms.Extensions;
	using Jalbeno.DataClasses;
	using Jalbeno.DataClasses.Global;
	using Jalbeno.DataClasses.Perso;
	using Jalbeno.DataClasses.Security;

	public partial class CalculateForcastReportControl : UserControl
	{
		public CalculateForcastReportControl()
		{
			InitializeComponent();
		}

		[NotNull]
		public CalculateForecastReportSettings GetSettings()
		{
			// The "as" cast yields a null Department when nothing is selected or the value has
			// another type.
			return
				new CalculateForecastReportSettings
				{
					Department = cboDepartments.EditValue as ts_DataDienstplanArten
				};
		}

		private void CalculateForcastReportControl_Load(object sender, EventArgs e)
		{
			cboDepartments.Properties.Columns.Add(new LookUpColumnInfo("Name"));
			cboDepartments.Properties.ShowHeader = false;
			cboDepartments.Properties.DisplayMember = "Name";
			// With empty null text and prompt, an unselected lookup shows blank.
			cboDepartments.Properties.NullText = string.Empty;
			cboDepartments.Properties.NullValuePrompt = "";
			cboDepartments.Properties.NullValuePromptShowForEmptyValue = true;
			// A hash set keeps each group once and makes the per-entry Contains check below cheap.
			var groupsWithPermissions =
				ts_evt
				.BasicCache
				.GetData_C<ts_DataUserGruppe_C>(ts_BasicData.ts_DataUserGruppe)
				.Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Abrufmodul &&
							 ug.Gruppe.Modul.IsFlaggedWith(ts_Module.TS_Dispo))
				.Select(ug => ug.Gruppe)
				.ToHashSet();
			List<ts_DataDienstplanArten> departments =
				ts_evt
				.BasicCache
				.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.ts_DataDienstplanArten)
				.Where(d => groupsWithPermissions.Contains(d.Gruppe))
				.OrderBy(d => d.Name)
				.ToList();
			cboDepartments.Properties.DataSource = departments;
			cboDepartments.SelectFirstItem();
		}
	}
}
