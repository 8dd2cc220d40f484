/*
 * Writes contracts to a semicolon-separated CSV file for an HR import: Export opens the writer,
 * writes one fixed header row, then writes one or more data rows per contract, and closes the file
 * when the using block ends. Which rows a contract yields depends on the billing type of its first
 * period fee. A plain fee gives one row spanning the contract period, and a flat fee gives one row
 * per run of consecutive roster days. Contracts with no fee or another billing type produce no
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contract.Export
{
	[ExportSettingsPage("Jalbeno.Contract.Forms.Export.ContractExportGeneralSettingsPage, TS_Contract.Forms", 0)]
	public class ArnoHrContractExport : IContractExport
	{
		public string Id { get { return "ArnoHrContractExport"; } }
		public string Name { get { return Properties.Resources.ArnoHrContractExport_Name; } }
		public string Description { get { return null; } }
		public string Version { get { return "1.0"; } }
		public string Revision { get { return "0"; } }
		public bool IsObsolete { get { return false; } }
		public System.Type AdditionalSettingsType { get { return null; } }

		public OperationResult Export(IEnumerable<ts_DataPersContract> contracts, ContractExportDefinition definition)
		{
			// Disposing the writer closes the file even if writing throws; the method reports
			// success whenever no exception escapes.
			using (var writer = ConfigureWriter(definition))
			{
				WriteHeader(writer);
				WriteContractData(writer, contracts);
			}
			return OperationResult.Succeeded();
		}

		private static CsvWriter ConfigureWriter(ContractExportDefinition definition)
		{
			string filePath = ts_FileTools.GetResolvedFilePath(definition.ExportPath ?? string.Empty);
			// The default file name embeds the current local time as yyyyMMdd_HHmmss.
			filePath = ts_FileTools.EnsureIsFilePath(filePath, string.Format("Contracts{0}.csv", System.DateTime.Now.ToString("yyyyMMdd_HHmmss")));

			var result = new CsvWriter(filePath) { ValueSeparator = ';' };
			return result;
		}

		private static void WriteContractData(CsvWriter writer, IEnumerable<ts_DataPersContract> contracts)
		{
			foreach (ts_DataPersContract contract in contracts)
			{
				var vst = contract.GetPeriodFees().FirstOrDefault();
				if (vst == null) continue;
				switch (vst.VstAbrechnung)
				{
					case ts_DataPersContractRolle.eVAbrechnung.Gage:
						Write1To1Contract(writer, contract);
						break;
					case ts_DataPersContractRolle.eVAbrechnung.Pauschalgage:
						Write1ToNContract(writer, contract);
						break;
				}
			}
		}

		private static void Write1To1Contract(CsvWriter writer, ts_DataPersContract contract)
		{
			var line = new ArnoHrExportLine { Contract = contract, Start = contract.Period.Start, End = contract.Period.End };
			WriteLine(writer, line);
		}

		private static void Write1ToNContract(CsvWriter writer, ts_DataPersContract contract)
		{
			var datesEnum = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(contract.Period) { Contract = contract });
			ArnoHrExportLine line = null;
			foreach (ts_DataDienstplanEintrag date in datesEnum)
			{
				if (line == null)
				{
					line = new ArnoHrExportLine { Contract = contract, Start = date.Datum.Date, End = date.Datum.Date };
				}
				// Starts a new row only when a date lies more than one day past the running end;
				// e.g. days 3, 4, 5, 8 give rows 3–5 and 8–8, and a repeated day leaves the row
				// unchanged. Merging relies on the order the roster enumeration yields.
				if (line.End.Date.AddDays(1) < date.Datum.Date)
				{
					WriteLine(writer, line);
					line = new ArnoHrExportLine { Contract = contract, Start = date.Datum.Date, End = date.Datum.Date };
				}
				line.End = date.Datum.Date;
			}
			// No roster dates means no row for this contract.
			if (line != null)
			{
				WriteLine(writer, line);
			}
		}

		private static void WriteLine(CsvWriter writer, ArnoHrExportLine line)
		{
			// Column order must match WriteHeader; dates use the invariant culture so the output
			// is always day/month/year with slashes.
			writer.WriteDataRecord(
				line.Contract.Person.PersonnelNo, // ARNOHRID - personal number
				line.InBudget, // budgeted wage/non-productionexpenses/non-budget
				line.Budget, // budgetname
				line.ProductionId, // productionname/revueid
				line.CostCenterNumber, // servicecentername/servicecenter
				line.Function, //arrangement function
				line.TemplateId, // contracttemplateid
				line.Start.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), // start
				line.End.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), // end
				line.Scale, // scale
				line.HourlyFee, // hourlyfee
				line.MonthlyFee, // monthlyfee
				line.Index, // index
				line.Contract.VertragsNr.ToString(System.Globalization.CultureInfo.InvariantCulture)); // contractid
		}

		private static void WriteHeader(CsvWriter writer)
		{
			writer.WriteHeaderRecord(
				"ARNOHRID", "PRODUCTIONEXPENSES", "BUDGET", "PRODUCTION", "SERVICE", "FUNCTION", "CONTRACTTEMPLATEID", "START", "END", "SCALE", "HOURLYFEE",
				"MONTHLYFEE", "INDEX", "CONTRACTID");
		}
	}
}
