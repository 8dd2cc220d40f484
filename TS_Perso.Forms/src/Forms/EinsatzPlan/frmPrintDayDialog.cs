/*
 * Lets the user pick a day, the departments to include, a sort order and an output format, then
 * hands these to PrintDailyRoster to produce the daily roster document. The chosen format lives in
 * btnOK.Tag: SetFileFormat writes it together with the button caption, and the constructor presets
 * Excel. Each format menu item first stores its format and then prints, so a later plain click on
 * the button reuses the last format picked. PrintDay gathers the checked departments and the
 * selected radio button, outputs the document and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Print;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
	public partial class frmPrintDayDialog : Form
	{
		public frmPrintDayDialog()
			: this(null, DateTime.Now.Date)
		{
		}

		public frmPrintDayDialog(ts_DataDienstplanArten defaultDepartment, DateTime date)
		{
			// InitializeComponent must run first, since the department list and date picker it
			// creates are filled right after.
			this.InitializeComponent();
			this.LoadDepartments(defaultDepartment);
			this.dtpDate.Value = date.Date;
			this.SetFileFormat(Framework.Tools.ts_FileTools.FileFormat.Excel);
		}

		private void SetFileFormat(Framework.Tools.ts_FileTools.FileFormat format)
		{
			this.btnOK.Tag = format;
			this.btnOK.Text = format.ConvertToString();
		}

		private void LoadDepartments(ts_DataDienstplanArten defaultDepartment)
		{
			clstDepartments.BeginUpdate();
			foreach (ts_DataDienstplanArten dep in ts_evt.BasicCache.DepartmentOfCurrentUser)
			{
				// Each department of the current user is added, and is checked only when it equals
				// the passed default department.
				clstDepartments.Items.Add(dep, dep == defaultDepartment);
			}
			clstDepartments.EndUpdate();
		}

		/// <summary>Sets the result to Cancel and closes the form without printing.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
		}

		/// <summary>Prints the day.</summary>
		private void PrintDay(Framework.Tools.ts_FileTools.FileFormat format)
		{
			IList<ts_DataDienstplanArten> deps = new List<ts_DataDienstplanArten>(clstDepartments.CheckedItems.Count);
			foreach (ts_DataDienstplanArten dep in clstDepartments.CheckedItems)
			{
				deps.Add(dep);
			}
			// The picker's date must be set here, because its nullable value is unwrapped
			// directly; only the checked departments go into the printout.
			PrintDailyRoster dayPrinter = new PrintDailyRoster(dtpDate.Value.Value, deps);
			if (rbStartTimeName.Checked)
			{
				dayPrinter.OrderBy = PrintDailyRoster.OrderTypes.StartTimeName;
			}
			else if (rbStartTimeWorkingCellPos.Checked)
			{
				dayPrinter.OrderBy = PrintDailyRoster.OrderTypes.StartTimeWorkingCellPos;
			}
			else if (rbWorkingCellPos.Checked)
			{
				dayPrinter.OrderBy = PrintDailyRoster.OrderTypes.WorkingCellPos;
			}
			dayPrinter.OutputTSDoc(format);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}


		private void tsmiWord_Click(object sender, EventArgs e)
		{
			this.SetFileFormat(Framework.Tools.ts_FileTools.FileFormat.Word);
			this.PrintDay((Framework.Tools.ts_FileTools.FileFormat)this.btnOK.Tag);
		}

		private void tsmiPdf_Click(object sender, EventArgs e)
		{
			this.SetFileFormat(Framework.Tools.ts_FileTools.FileFormat.Pdf);
			this.PrintDay((Framework.Tools.ts_FileTools.FileFormat)this.btnOK.Tag);
		}

		private void btnOK_Click_1(object sender, EventArgs e)
		{
			this.PrintDay((Framework.Tools.ts_FileTools.FileFormat)this.btnOK.Tag);
		}

		private void tsmiExcel_Click(object sender, EventArgs e)
		{
			this.SetFileFormat(Framework.Tools.ts_FileTools.FileFormat.Excel);
			this.PrintDay((Framework.Tools.ts_FileTools.FileFormat)this.btnOK.Tag);
		}

		private void frmPrintDayDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Help topics are keyed by the form's Name, so this opens frmPrintDayDialog.htm in
			// jalbeno.chm.
			Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
		}
	}
}
