/*
 * Base for wage export columns: each subclass gives an id, a display name and a value read from a
 * GarlatorLohnartDaten record.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.Perso.Export.GARLATOR;

namespace Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport.ExportFields
{
	public abstract class WageDataExportFieldBase : IExportField<GarlatorLohnartDaten>
	{
		public abstract string ExportFieldId { get; }

		public abstract string DisplayName { get; }

		public abstract string GetValue(GarlatorLohnartDaten data, string format, CultureInfo culture);

		/// <summary>
		/// A column turned into text shows as its display name.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
