/*
 * Extends an export file format with a flag for writing a byte order mark.
 */
using Jalbeno.Export.FlexExport;

namespace Jalbeno.Export.Csv
{
	public interface ICsvExportFileFormat : ITS_ExportTyp
	{
		bool UseByteOrderMark { get; }
	}
}
