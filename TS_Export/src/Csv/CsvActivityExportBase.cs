using System;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Forms;

namespace Jalbeno.Export.Csv
{
	/// <summary>
	/// Base class for the CSV activity exports; the attribute adds the FTP settings page to the
	/// export settings, with 100 as its order value.
	/// </summary>
	[ExportPage(typeof(ctrlFtpSettings), 100)]
	public abstract class CsvActivityExportBase : ActivityExportBase, ICsvActivityExport
	{
		#region Overrides of ActivityExportBase

		/// <summary>
		/// Gets the version of the export plugin. Describes Major and Minor version
		/// e.g. 1.3 = Major version / 3 = Minor version
		/// </summary>
		public abstract override string Version { get; }

		/// <summary>
		/// Execute Exporte
		/// </summary>
		/// <param name="settings">Exportvorgabe</param>
		/// <returns>Exportergebnis</returns>
		public abstract override ExportResult DoExport(ts_DataPlanExport settings);

		/// <summary>
		/// Gets the name of the export plugin.
		/// </summary>
		public override string Name
		{
			get { return "Jalbeno - CSV"; }
		}

		/// <summary>
		/// Gets the revision of the export plugin. Describes bugfixes or minore changes that do not come with 
		/// a new functionality
		/// </summary>
		public override string Revision
		{
			get { return "0"; }
		}

		#endregion

		#region Implementation of IITS_ExportPlugin

		/// <summary>
		/// Gets the supported export formats of the given plugin.
		/// </summary>
		public override FlexExport.ITS_ExportTyp[] SupportedExportFormats
		{
			// The choice of formats depends only on SupportsUtf8: when it is true, both UTF-8
			// variants are offered and the plain CSV format is not.
			get
			{
				if (SupportsUtf8)
				{
					return new FlexExport.ITS_ExportTyp[]
					{
						new CsvExportFileFormatWithByteOrderMark(),
						new CsvExportFileFormatWithoutByteOrderMark()
					};
					
				}

				return new FlexExport.ITS_ExportTyp[]
				{
					new CsvExportFileFormat()
				};
			}
		}

		#endregion

		/// <summary>
		/// Defaults to false, which offers only the plain CSV format; subclasses override it to
		/// offer UTF-8 with or without byte order mark.
		/// </summary>
		public virtual bool SupportsUtf8
		{
			get { return false; }
		}
	}
}
