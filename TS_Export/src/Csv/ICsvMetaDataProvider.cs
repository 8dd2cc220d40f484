/*
 * Supplies CSV file metadata built for any number of given cultures, including none.
 */
using System.Globalization;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv
{
	public interface ICsvMetaDataProvider
	{
		CsvFile GetMetaData(params CultureInfo[] cultures);
	}
}
