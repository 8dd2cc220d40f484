/*
 * Contract for a CSV activity export that reports whether it supports UTF-8.
 */
namespace Jalbeno.Export.Csv
{
	public interface ICsvActivityExport
	{
		bool SupportsUtf8 { get; }
	}
}
