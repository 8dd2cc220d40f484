/*
 * Exports absence data for the configured departments and period to a semicolon-separated CSV
 * file. ExportData loads the main-department contracts for the period in SortKey order, sets up an
 * UrlaubsReportData from the dependency container with the accounts from GetAccounts, fetches the
 * per-person entries and hands them to ExportDataToFile. That method writes one row per absence
 * type on an entry with a positive count. Cancel, Configure, the error event and the fileName
 * overload of ExportData do nothing, and GetProtocol and GetFileName return null.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport;
using Jalbeno.Perso.Report;

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_0
{
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "configuration dispose code version B used")]
	public class AbsentDataExportProvider : IWageDataExportProvider
	{
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public AbsentDataExportProvider()
		{
		}

		public bool SupportsProgressNotification { get { return true; } }

		public bool SupportsCancellation { get { return false; } }

		public event ExportProgressEventHandler ExportProgressChanged;

		/// <summary>
		/// The event is copied into a local first, so a handler removed between the null check and
		/// the call cannot make the invocation hit null.
		/// </summary>
		public void OnExportProgressChanged(string text, int percent)
		{
			ExportProgressEventHandler handler = ExportProgressChanged;
			if (handler != null)
			{
				handler(text, percent);
			}
		}
		
		/// <summary>
		/// The accessors discard every subscription, so handlers attached through the interface are
		/// never called.
		/// </summary>
		event ExportErrorEventHandler IWageDataExportProvider.ExportError
		{
			add { }
			remove { }
		}

		public void Cancel()
		{
		}

		public bool IsCancelling { get { return false; } }

		public string FullName { get { return "AbsentDataExport v1.0"; } }

		/// <summary>
		/// This overload has an empty body; the CSV is only produced by the
		/// ExportWageDataConfiguration overload below.
		/// </summary>
		public void ExportData(string fileName, ts_DataDienstplanArten[] departments, YearMonth month)
		{
		}

		public ExportResult ExportData(ExportWageDataConfiguration configuration)
		{
			var period = configuration.ExportedPeriod.GetPeriod(false);

			var exportedDepartments = configuration.ExportedDepartments;
			var contracts = LoadContracts(exportedDepartments, period);

			var accounts = GetAccounts(configuration);

			// The two flags and the Zeitkonten list are set on the resolved instance before
			// FetchData is called with the contracts and period.
			var data = Jalbeno.Core.InversionOfControl.Dependency.Resolve<UrlaubsReportData>();
			data.AddEmptyEntries = false;
			data.AddUrlaubDetails = false;
			data.Zeitkonten.AddRange(accounts);

			var personData = data.FetchData(contracts.ToArray(), period, true);

			// The file goes into the configured export folder under the name from
			// ExportTools.GetPrettyFileName with a .csv extension.
			var fileName = Path.Combine(configuration.GetExportFolder().FullName, ExportTools.GetPrettyFileName(configuration, ".csv"));

			ExportDataToFile(personData, fileName);

			// The single CSV path is the only file reported back.
			return new ExportResult { ExportedFiles = new[] { fileName } };
		}

		private void ExportDataToFile(System.Collections.Generic.IList<UrlaubsReportData.Person> personData, string fileName)
		{
			var builder = new AbsentDataBuilder();

			// Values are separated by semicolons and only quoted when needed, and lines end with
			// the platform newline; the using block closes the file even if a row fails.
			using (var csvWriter = new CsvWriter(fileName) { AlwaysDelimit = false, NewLine = Environment.NewLine, ValueSeparator = ';' })
			{
				foreach (var person in personData)
				{
					// A person without entries produces no rows.
					if (person.HasEintraege)
					{
						foreach (var eintrag in person.Eintraege)
						{
							// An entry can carry two absence types with their own counts; each
							// type that is set and has a count above zero becomes its own row with
							// the entry's period and person. Example: Anzahl1 = 3 and Anzahl2 = 0
							// gives one row with NumDays 3.
							if (eintrag.Aztyp1 != null && eintrag.Anzahl1 > 0)
							{
								var info = new AbsentExportData
											{
												AbsentStatus = eintrag.Aztyp1,
												NumDays = eintrag.Anzahl1,
												Period = new Zeitraum(eintrag.Von, eintrag.Bis),
												Person = person.Vetrag.Person
											};
								csvWriter.WriteDataRecord(builder.GetData(info));
							}

							if (eintrag.Aztyp2 != null && eintrag.Anzahl2 > 0)
							{
								var info = new AbsentExportData
											{
												AbsentStatus = eintrag.Aztyp2,
												NumDays = eintrag.Anzahl2,
												Period = new Zeitraum(eintrag.Von, eintrag.Bis),
												Person = person.Vetrag.Person
											};
								csvWriter.WriteDataRecord(builder.GetData(info));
							}
						}
					}
				}
			}
		}

		private System.Collections.Generic.IEnumerable<ts_DataZeitkonten> GetAccounts(ExportWageDataConfiguration configuration)
		{
			return new[]
						{	
							ts_DataZeitkonten_C.GetLeave(),
							ts_DataZeitkonten_C.GetInvalid()
						};
		}

		/// <summary>
		/// Contracts are filtered to the period, the exported departments and main-department
		/// assignments only, read over ts_evt.aktConnection, and sorted by ContractPerso.SortKey,
		/// which becomes the person order in the CSV.
		/// </summary>
		private System.Collections.Generic.IList<ts_DataPersContract> LoadContracts(ts_DataDienstplanArten[] exportedDepartments, Zeitraum period)
		{
			var filter = new ContractFilter { Period = period, Departments = exportedDepartments, OnlyMainDepartment = true };
			var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
			contracts.LoadPersoContract();

			var orderedContracts = contracts.OrderBy(n => n.ContractPerso.SortKey).ToList();
			return orderedContracts;
		}

		public WageExportProtocol GetProtocol()
		{
			return null;
		}

		public string GetFileName()
		{
			return null;
		}

		public void Configure(string configuration)
		{
		}

		/// <summary>
		/// The id is derived by the GetVersionedName extension from this provider.
		/// </summary>
		public string Id { get { return this.GetVersionedName(); } }

		[LocalizationRequired(false)]
		public string Name { get { return "AbsentDataExport"; } }

		public string Description { get { return null; } }

		/// <summary>
		/// The version separates this provider from the 1.1 provider, which has the same Name.
		/// </summary>
		public string Version { get { return "1.0"; } }

		public string Revision { get { return "0"; } }

		public bool IsObsolete { get { return false; } }
	}
}
