/*
 * Contract for one export settings page: a caption and control to show, the export setting it
 * edits, and hooks for closing (cancelable), saving and refresh requests.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Export.Forms
{
	public interface IExportSettingsPage
	{
		[NotNull]
		[LocalizationRequired]
		string Caption { get; }

		[NotNull]
		UserControl PageControl { get; }

		ts_DataPlanExport Setting { get; set; }

		void OnBeforeClosing([NotNull] CancelEventArgs args);

		void OnBeforeSaving();

		void RequestRefresh();
	}
}
