/*
 * Exports absence data for the configured departments and period to a semicolon-separated CSV file
 * and adds a text column to each row. ExportData loads main-department contracts in SortKey order,
 * sets up an UrlaubsReportData from the dependency container with the accounts from GetAccounts,
 * fetches per-person entries and passes them to ExportDataToFile. Each absence type on an entry
 * with a positive count becomes a row whose extra text is the entry's Anmerkung, or its AztypName
 * when GetAdditionData finds a type with neither UrlCalc flag. Cancel, Configure, the error event
 * and the fileName overload do nothing; GetProtocol and GetFileName return null.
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
using Jalbeno.Core.Support;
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

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_1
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

		public string FullName { get { return "AbsentDataExport v1.1"; } }

		/// <summary>
		/// This overload has an empty body; the CSV is only produced by the
		/// ExportWageDataConfiguration overload below.
		/// </summary>
		public void ExportData([NotNull] string fileName, ts_DataDienstplanArten[] departments, YearMonth month)
		{
		}

		public ExportResult ExportData([NotNull] ExportWageDataConfiguration configuration)
		{
			var period = configuration.ExportedPeriod.GetPeriod(false);

			var exportedDepartments = configuration.ExportedDepartments;
			var contracts = LoadContracts(exportedDepartments, period);

			var accounts = GetAccounts(configuration);

			// The two flags and the Zeitkonten list are set on the resolved instance before
			// FetchData is called with the contracts and period.
			var data = InversionOfControl.Dependency.Resolve<UrlaubsReportData>();
			data.AddEmptyEntries = false;
			data.AddUrlaubDetails = false;
			data.Zeitkonten.AddRange(accounts);

			var personData = data.FetchData(contracts.ToArray(), period, true);

			// The file is placed in the configured export folder under the name from
			// ExportTools.GetPrettyFileName with a .csv extension.
			var fileName = Path.Combine(configuration.GetExportFolder().FullName, ExportTools.GetPrettyFileName(configuration, ".csv"));

			ExportDataToFile(personData, fileName);

			return new ExportResult { ExportedFiles = new[] { fileName } };
		}

		private void ExportDataToFile(System.Collections.Generic.IList<UrlaubsReportData.Person> personData, string fileName)
		{
			var builder = new AbsentDataBuilder();

			// Values are separated by semicolons and only quoted when needed; the using block
			// closes the file even if a row fails.
			using (var csvWriter = new CsvWriter(fileName) { AlwaysDelimit = false, NewLine = Environment.NewLine, ValueSeparator = ';' })
			{
				foreach (var person in personData)
				{
					if (person.HasEintraege)
					{
						foreach (var eintrag in person.Eintraege)
						{
							// Each entry starts from its own Anmerkung; the value set for the
							// first row is passed on to the second row of the same entry.
							var additionalData = eintrag.Anmerkung;

							// Each absence type that is set and has a count above zero becomes its
							// own row with the entry's period and person. Example: Anzahl1 = 2 and
							// Anzahl2 = 1 gives two rows.
							if (eintrag.Aztyp1 != null && eintrag.Anzahl1 > 0)
							{
								additionalData = GetAdditionData(eintrag, additionalData);
								
								var info = new AbsentExportData
											{
												AbsentStatus = eintrag.Aztyp1,
												NumDays = eintrag.Anzahl1,
												AdditionalData = additionalData,
												Period = new Zeitraum(eintrag.Von, eintrag.Bis),
												Person = person.Vetrag.Person
											};
								csvWriter.WriteDataRecord(builder.GetData(info));
							}

							if (eintrag.Aztyp2 != null && eintrag.Anzahl2 > 0)
							{
								// The check in GetAdditionData depends only on the entry, so this
								// row gets the same text as the first row of the entry.
								additionalData = GetAdditionData(eintrag, additionalData);
								
								var info = new AbsentExportData
											{
												AbsentStatus = eintrag.Aztyp2,
												NumDays = eintrag.Anzahl2,
												AdditionalData = additionalData,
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

		/// <summary>
		/// Gets additional data for the absent status in case the status is arbitray.
		/// </summary>
		private static string GetAdditionData(UrlaubsReportData.Eintrag eintrag, string additionalData)
		{

			/* Add name for arbitray stati */
			if ((eintrag.Aztyp1 != null && !eintrag.Aztyp1.UrlCalc1 && !eintrag.Aztyp1.UrlCalc2) ||
				(eintrag.Aztyp2 != null && !eintrag.Aztyp2.UrlCalc1 && !eintrag.Aztyp2.UrlCalc2))
			{
				// One type on the entry with both UrlCalc1 and UrlCalc2 false is enough. Example:
				// Aztyp1 has UrlCalc1 true and Aztyp2 has both flags false, so the Aztyp1 row gets
				// AztypName too.
				additionalData = eintrag.AztypName;
			}

			// When neither type matches, the passed value comes back unchanged, null included.
			return additionalData;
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
		/// which sets the person order in the CSV.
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
		/// The version separates this provider from the 1.0 provider, which has the same Name.
		/// </summary>
		public string Version { get { return "1.1"; } }

		public string Revision { get { return "0"; } }

		public bool IsObsolete { get { return false; } }
	}
}
