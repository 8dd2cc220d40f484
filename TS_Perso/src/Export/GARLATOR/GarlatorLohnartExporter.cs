/*
 * Writes the GARLATOR wage file and a protocol of what was exported. ExportData loads rows through
 * GarlatorLohnartDAL and writes a header record. For each person group it then writes one data
 * record per row and adds the row to the verify totals and the protocol, closing with a verify
 * record. The file number comes from a global setting and is raised by one after a finished
 * export, and GetFileName builds the name from that same setting. Progress and errors go out
 * through events, and Cancel stops the work at the next check.
 */
#region Using Directives
using System;
using System.IO;
using System.Linq;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

using Jalbeno.Core.Commands;

using Jalbeno.Perso.Export.GARLATOR.Records;

using IEnumerableExtensions = Jalbeno.Framework.Extensions.EnumerableExtensions;
using Jalbeno.Perso.Export.GARLATOR.Fields;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses.Connection;
using Jalbeno.Export;
using Jalbeno.Core.Export;
#endregion

namespace Jalbeno.Perso.Export.GARLATOR
{
	public class GarlatorLohnartExporter : IWageDataExportProvider, IConfigurable<string>, IExportProvider
	{
		/// <summary>
		/// Cancellation flag, read and written only under m_synchRoot so that Cancel may run on a
		/// different thread from ExportData.
		/// </summary>
		private bool m_cancelling = false;

		public bool SupportsProgressNotification
		{
			get { return true; }
		}

		public bool SupportsCancellation
		{
			get { return true; }
		}

		event ExportErrorEventHandler onExportError;

		public event ExportErrorEventHandler ExportError
		{
			add { onExportError += value; }
			remove { onExportError -= value; }
		}

		event ExportProgressEventHandler onExportProgressChanged;
		public event ExportProgressEventHandler ExportProgressChanged
		{
			add { onExportProgressChanged += value; }
			remove { onExportProgressChanged -= value; }
		}

		private void OnExportError(string errorMessage)
		{
			var evt = onExportError;
			if (evt != null)
			{
				evt(errorMessage);
			}
		}

		private void OnExportProgressChanged(string text, int percent)
		{
			var evt = onExportProgressChanged;
			if (evt != null)
			{
				onExportProgressChanged(text, percent);
			}
		}

		public void Cancel()
		{
			lock (m_synchRoot)
				m_cancelling = true;
		}

		object m_synchRoot = new object();
		public bool IsCancelling
		{
			get
			{
				lock (m_synchRoot)
					return m_cancelling;
			}
			private set
			{
				lock (m_synchRoot)
					m_cancelling = value;
			}
		}

		public void ExportData(string fileName, ts_DataDienstplanArten[] departments, YearMonth month)
		{
			// Clears any earlier cancel and starts a new protocol, so GetProtocol afterwards
			// describes this run only.
			IsCancelling = false;
			m_protocol = new WageExportProtocol();
			//aktuelle Dienstverhältnisse laden
			OnExportProgressChanged(Perso.Properties.Resources.GarlatorLohnartExporter_ProgressText_LoadingData, 0);
			var data = GarlatorLohnartDAL.LoadData(departments, month);
			// Cancelling during the load returns before the file is created or the file number
			// changes.
			if (IsCancelling) return;
			
			// CashDay is the month's first day, and FileNumber is the stored setting that
			// GetFileName also reads.
			var headerData = new HeaderData { CashDay = month.FirstDay, FileNumber = ts_DataSetting_C.GetGlobalSetting<int>("LohnExport.GARLATOR", "FileNumber", 1) };
			// Overwrites any existing file and writes in the system's default encoding.
			using (var file = new StreamWriter(fileName, false, System.Text.Encoding.Default))
			{
				file.WriteLine(new GarlatorHeaderRecord(headerData).GetExportOutput());
				SetProtocolSummary(DateTime.Now, fileName, ts_evt.Security.User.UserName);
				//Nach Person gruppiernen
				var groupedData = data
					.Select(d => new { d, key = new PersonData(d.PersonNo, d.PersonalNumber, d.PersonName) })
					.GroupBy(a => a.key, a => a.d);

				var verifyData = new VerifyData();
				int recordCount = 0;
				// Total row count for the percentage; a person with 3 rows out of 12 moves
				// progress by 25 points. With no rows the loop never runs, so count is never a
				// divisor of zero.
				int count = data.Count;
				foreach (var p in groupedData)
				{
					if (IsCancelling) return;
					var person = p.Key;
					OnExportProgressChanged(string.Format(Perso.Properties.Resources.GarlatorLohnartExporter_ProgressText_ExportingDataForPerson,
						person.PersonName),
						(int)(100.0 * recordCount / count));
					// A -1 from the DAL marks an unreadable personnel number: the person's rows
					// are counted for progress but written neither to the file nor to the verify
					// totals.
					if (person.PersonalNumber < 0)
					{
						var message = string.Format(Perso.Properties.Resources.GarlatorLohnartExporter_ErrorText_InvalidPersonnelNumber, person.PersonName);
						AddErrorToProtocol(message);
						OnExportError(message);
						recordCount += p.Count();
						continue;
					}
					else
					{
						var wageData = new WageExportProtocol.PersonWageData(person);
						foreach (var record in p)
						{
							// Returning here leaves the header and the records written so far in
							// the file, with no verify record, and the file number is not raised.
							if (IsCancelling) return;
							OnExportProgressChanged(string.Format(Perso.Properties.Resources.GarlatorLohnartExporter_ProgressText_ExportingDataForPerson,
								person.PersonName),
								(int)(100.0 * ++recordCount / count));
							wageData.WageData.Add(new WageExportProtocol.WageData(record));
							verifyData.UpdateVerifyInformation(record);
							file.WriteLine(new GarlatorDataRecord(record).GetExportOutput());
						}
						AddPersonDataToProtocol(wageData);
					}
				}
				file.WriteLine(new GarlatorVerifyRecord(verifyData).GetExportOutput());
			} // using (var file = ...)
			// Raised only after the file is closed normally, so the next export and GetFileName
			// get the next number; for example, 7 becomes 8.
			ts_DataSetting_C.SetGlobalSetting<int>("LohnExport.GARLATOR", "FileNumber", headerData.FileNumber + 1);
		} // ExportData

		public ExportResult ExportData(ExportWageDataConfiguration configuration)
		{
			var fileName = GetFileName();
			var resultFilename = Path.Combine(configuration.GetExportFolder().FullName, fileName);
			// Uses only the start month of the exported period; the name is taken before
			// ExportData raises the file number, so it carries the header's number.
			ExportData(resultFilename, configuration.ExportedDepartments, configuration.ExportedPeriod.Start);
			return new ExportResult()
			{
				ExportedFiles = new[] { resultFilename }
			};
		}

		private WageExportProtocol m_protocol;
		private void AddPersonDataToProtocol(WageExportProtocol.PersonWageData personWageData)
		{
			m_protocol.PersonData.Add(personWageData);
		}

		private void AddErrorToProtocol(string error)
		{
			m_protocol.Summary.Errors.Add(error);
		}

		private void SetProtocolSummary(DateTime now, string fileName, string userName)
		{
			m_protocol.Summary.ExportDate = now;
			m_protocol.Summary.FileName = fileName;
			m_protocol.Summary.UserName = userName;
		}

		/// <summary>
		/// Returns the protocol of the latest ExportData run, or null before the first run.
		/// </summary>
		public WageExportProtocol GetProtocol()
		{
			return m_protocol;
		}

		/// <summary>
		/// Name is the administration number "T001" (the header's ZZZNR) plus the next file number
		/// with four digits, e.g. 7 gives "T0010007"; this reads the same setting ExportData uses,
		/// so call it before exporting.
		/// </summary>
		public string GetFileName()
		{
			var settingValue = ts_DataSetting_C.GetGlobalSetting<int>("LohnExport.GARLATOR", "FileNumber", 1);
			return Constants.AdministrationNumberGarlator + settingValue.ToString("0000");
		}

		public void Configure(string configuration)
		{
			//Nothing to configure
		}

		public string Id
		{
			get { return this.GetVersionedName(); }
		}

		[LocalizationRequired(false)]
		public string Name
		{
			get { return "GARLATOR"; }
		}

		public string Description
		{
			get { return null; }
		}

		public string Version
		{
			get { return "1.0"; }
		}

		public string Revision
		{
			get { return "0"; }
		}

		public bool IsObsolete
		{
			get { return false; }
		}
	}
}
