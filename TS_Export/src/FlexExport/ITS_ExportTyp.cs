/*
 * Describes one export file format: extension, dialog filter, numeric ID and description, a
 * write-only progress bar, and a method that writes a DataSet to a path and returns a list of
 * strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalbeno.Export.FlexExport
{
	public interface ITS_ExportTyp
	{
		List<string> WriteExportFile(DataSet data, string exportpath);

		[Localizable(false)]
		string FileExtention { get; }

		[Localizable(false)]
		string FileFilter { get; }

		ProgressBar setProzessBar { set; }

		int ID { get; }

		[Localizable(false)]
		string Description { get; }
	}
}
