/*
 * Export field with id DepartmentDefaultCostcenterNumber that outputs the number of
 * DienstplanArten.DefaultCostCenter, reached through the contract's ContractPerso and its
 * Arbeitsbereich, ignoring format and culture. A contract without ContractPerso, or one with no
 * default cost center, gives an empty string.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
	public class DepartmentDefaultCostcenterNumberField : IExportField<ts_DataPersContract>
	{
		public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
		{
			if (data.HasContractPerso && 
                data.ContractPerso.Arbeitsbereich.DienstplanArten.DefaultCostCenter != null)
			{				
				return data.ContractPerso.Arbeitsbereich.DienstplanArten.DefaultCostCenter.Number;
			}
			return string.Empty;
		}

		public string ExportFieldId
		{
			get { return "DepartmentDefaultCostcenterNumber"; }
		}
		public string DisplayName
		{
			get { return Properties.Resources.DepartmentDefaultCostcenterNumberField_DisplayName; }
		}

		public override string ToString()
		{
			return DisplayName;
		}

	}
}
