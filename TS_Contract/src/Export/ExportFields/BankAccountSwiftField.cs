/*
 * Export field with id BankAccountSwift that outputs the SWIFT number of the contract person's
 * first bank account, ignoring format and culture. A null or empty account list gives an empty
 * string, and further accounts are never read.
 */
using System.Globalization;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
	public class BankAccountSwiftField : IExportField<ts_DataPersContract>
	{
		public string GetValue(ts_DataPersContract data, string format, CultureInfo culture)
		{
			if (data.Person.BankAccounts == null)
			{
				return string.Empty;
			}
			var bk = data.Person.BankAccounts.FirstOrDefault(); // first bank account
			if (bk == null)
			{
				return string.Empty;
			}
			return bk.SWIFTNumber;
		}

		public string ExportFieldId
		{
			get { return "BankAccountSwift"; }
		}
		public string DisplayName
		{
			get { return Properties.Resources.BankAccountSwiftField_DisplayName; }
		}

		public override string ToString()
		{
			return DisplayName;
		}

	}
}
