/*
 * Supplies the wage export column with the id "costcenternumber", whose value is the record's
 * CostCenterNumber.
 */
using System.Globalization;
using Jalbeno.Perso.Export.GARLATOR;

namespace Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport.ExportFields
{
	public class CostCenterNumberField : WageDataExportFieldBase
	{
		public override string ExportFieldId { get { return "costcenternumber"; } }

		public override string DisplayName { get { return Properties.Resources.CostCenterNumberField_DisplayName; } }

		/// <summary>
		/// The string is returned as stored, without applying format or culture.
		/// </summary>
		public override string GetValue(GarlatorLohnartDaten data, string format, CultureInfo culture)
		{
			return data.CostCenterNumber;
		}
	}
}
