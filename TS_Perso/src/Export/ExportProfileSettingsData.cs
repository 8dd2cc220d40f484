using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Export
{
	/// <summary>
	/// Represents the export settings
	/// </summary>
	public class ExportProfileSettingsData
	{
		/// <summary>
		/// Get or set the profile containing global export informations.
		/// </summary>
		public ts_DataWageDataExportProfile ExportProfile { get; set; }

		/// <summary>
		/// Get or set the export specific information containing the export provider type and all profile specific settings as xml
		/// </summary>
		public Core.Export.ExportInfo ExportInfo { get; set; }

		/// <summary>
		/// Get or sets the export specific data.
		/// </summary>
		public object ExportProviderSettings { get; set; }
	}
}
