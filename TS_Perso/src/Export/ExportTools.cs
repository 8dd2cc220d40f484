/*
 * Builds the export file name from the profile name, the department name when exactly one
 * department is exported, and the name and year of the start month, then passes it through
 * ts_FileTools.GetSafeFileName.
 */
using System.Text;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export
{
	/// <summary>
	/// Tools for built in export modules
	/// </summary>
	public static class ExportTools
	{
		public static string GetPrettyFileName(ExportWageDataConfiguration configuration, string extension)
		{
			var stringBuilder = new StringBuilder(255);

			stringBuilder.Append(configuration.ExportProfile.Name);

			// With zero or several departments the department part is left out, so the name is the
			// profile name, "_", month name, year and extension, e.g. profile name + "_" + month
			// name + year + ".csv".
			if (configuration.ExportedDepartments.Length == 1)
			{
				var department = configuration.ExportedDepartments[0];
				stringBuilder.Append("_").Append(department.Name);
			}

			stringBuilder
				.Append("_")
				.Append(configuration.ExportedPeriod.Start.GetMonthName())
				.Append(configuration.ExportedPeriod.Start.Year.ToString());

			stringBuilder.Append(extension);

			return ts_FileTools.GetSafeFileName(stringBuilder.ToString());
		}
	}
}
