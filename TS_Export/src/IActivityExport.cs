/*
 * An export provider that runs an export for a ts_DataPlanExport setting, lists its file formats
 * and exposes a ProgressChanged event with a ReportsProgress switch.
 */
using System.ComponentModel;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.FlexExport;

namespace Jalbeno.Export
{
	public interface IActivityExport : IExportProvider
	{
		event ProgressChangedEventHandler ProgressChanged;

		bool ReportsProgress { get; set; }

		ITS_ExportTyp[] SupportedExportFormats { get; }

		ExportResult DoExport(ts_DataPlanExport settings);
	}
}
