/*
 * Imports contact data from semicolon-separated CSV files into person records, driven by a
 * ContactDataImportSettings object that maps file columns to import fields. The constructor
 * validates the settings, resolves the owner group and contact category for new contacts, builds a
 * case-insensitive table of import fields and loads the person collection. Import must then be
 * called to process the files. For each .csv file in the source directory, the header is checked
 * against the mappings, and each record is matched to a person through the single identity mapping
 * or a new person is created. The mapped values are then written and the person saved, and every
 * step is recorded in a text log that Log returns and that is written to a file at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using System.IO;
using Common.Logging;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Kontakt.Import
{
	public class ContactDataImporter
	{
		private readonly ContactDataImportSettings m_settings;
		/// <summary>
		/// Import fields keyed by ImportFieldId; the comparer ignores case, so a lookup with a
		/// mapping's FieldId matches whatever its casing.
		/// </summary>
		private readonly Dictionary<string, IImportField<ts_DataPersonal>> m_importFields;
		private readonly ts_DataPersonal_C m_persons;
		/// <summary>
		/// Rebuilt at the start of every Import call and null until then, which is why Log returns
		/// an empty string before the first run.
		/// </summary>
		private StringBuilder m_logger;
		/// <summary>
		/// The import field of the single identity mapping, used to find the existing person for
		/// each record.
		/// </summary>
		private readonly IIdentityField<ts_DataPersonal> m_identityField;
		/// <summary>
		/// The one mapping flagged IsIdentityMapping; Verify rejects settings with none or several.
		/// </summary>
		private readonly FieldMapping m_identityMapping;
		/// <summary>
		/// Owner group and contact category given to persons created by GetNewPerson; they only
		/// have to be non-null when CreateNewContacts is set.
		/// </summary>
		private readonly ts_DataGroup m_ownerForNewEntries;
		private readonly ts_DataContactCategory m_contactCategoryForNewEntries;

		public ContactDataImporter(ContactDataImportSettings settings)
		{
			m_settings = settings;

			// Both lookups run before Verify, so their ids may still be missing here; the null
			// checks below only apply when new contacts are to be created.
			m_ownerForNewEntries =
				ts_evt.BasicCache.GetDataByPK<ts_DataGroup>(ts_BasicData.DataGroup, m_settings.NewContactSettings.OwnerId);
			m_contactCategoryForNewEntries =
				ts_evt.BasicCache.GetDataByPK<ts_DataContactCategory>(ts_BasicData.ContactCategory, m_settings.NewContactSettings.DefaultContactCategoryId);

			var verificationResult = m_settings.Verify();

			if (!verificationResult.Item1)
			{
				throw new Exception(string.Format(Resources.ContactDataImporter_VerificationOfSettingsFailed, verificationResult.Item2));
			}

			// Verify has already ensured OwnerId and DefaultContactCategoryId have values in this
			// case, so the .Value calls in the messages do not meet a null.
			if (m_settings.NewContactSettings.CreateNewContacts)
			{
				if (m_ownerForNewEntries == null)
				{
					throw new Exception(string.Format(Resources.ContactDataImporter_OwnerForNewContactsCouldNotBeLoaded, m_settings.NewContactSettings.OwnerId.Value));
				}
				if (m_contactCategoryForNewEntries == null)
				{
					throw new Exception(string.Format(Resources.ContactDataImporter_ContactCategoryForNewContactsCouldNotBeLoaded, m_settings.NewContactSettings.DefaultContactCategoryId.Value));
				}
			}

			// ToDictionary throws if two import fields have ImportFieldIds that differ only in
			// case, because the comparer treats them as equal keys.
			m_importFields = ImportUtility.LookupImportFields<ts_DataPersonal>()
				.ToDictionary(f => f.ImportFieldId.ToLowerInvariant(), new DynamicEqualityComparer<string>((a, b) => string.Equals(a, b, StringComparison.CurrentCultureIgnoreCase)));

			// Every mapping must name a known import field, which lets the identity lookup below
			// index the dictionary directly.
			if (!VerifyFields(m_settings, m_importFields))
			{
				throw new Exception(Resources.ContactDataImporter_InvalidSettingsMessage_UnknownFields);
			}

			// Verify guarantees exactly one identity mapping, so FirstOrDefault does not return
			// null here.
			m_identityMapping = m_settings.Mappings.FirstOrDefault(m => m.IsIdentityMapping);
			// The cast yields null when the mapped field cannot act as an identity field, and that
			// case is rejected next.
			m_identityField = m_importFields[m_identityMapping.FieldId] as IIdentityField<ts_DataPersonal>;

			if (m_identityField == null)
			{
				throw new Exception(Resources.ContactDataImporter_InvalidSettingsMessage_InvalidIdentityColumn);
			}

			// All persons are loaded once with PreLoad set; each record's identity lookup scans
			// this collection.
			m_persons = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter
			{
				PreLoad = true
			});
		}


		private bool VerifyFields(ContactDataImportSettings settings, Dictionary<string, IImportField<ts_DataPersonal>> importFields)
		{
			return settings.Mappings.All(mapping => importFields.ContainsKey(mapping.FieldId));
		}

		public string Log
		{
			get
			{
				return m_logger != null ? m_logger.ToString() : string.Empty;
			}
		}

		/// <summary>
		/// Writes a configuration header to the log, imports every .csv file in SourceDirectory,
		/// runs the post action per file, then appends the totals and writes the log file.
		/// </summary>
		public void Import()
		{
			// A fresh builder per run, so Log only covers the latest Import call.
			m_logger = new StringBuilder();

			m_logger.AppendFormat(Resources.ContactDataImporter_ImportLogPhrase_Header, DateTime.Now).AppendLine();
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_Configuration);
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_SourceDirectory + m_settings.SourceDirectory);
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_PostAction + m_settings.AfterImportAction.ConvertToString() + ((m_settings.AfterImportAction == FileAction.MoveFile) ? " (" + m_settings.MoveFileTargetFolder + ")" : string.Empty));
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_CreateNewContacts + (m_settings.NewContactSettings.CreateNewContacts ? Resources.ContactDataImporter_ImportLogPhrase_Yes : Resources.ContactDataImporter_ImportLogPhrase_No));
			if (m_settings.NewContactSettings.CreateNewContacts)
			{
				m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_Owner, m_ownerForNewEntries.Name, m_ownerForNewEntries.GruppeID));
				m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_ContactCategory, m_contactCategoryForNewEntries.Name, m_contactCategoryForNewEntries.ContactCategoryID));
			}
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_PostAction + m_settings.AfterImportAction.ConvertToString() +
				((m_settings.AfterImportAction == FileAction.MoveFile) ? 
            	" (" + m_settings.MoveFileTargetFolder + ")" : 
            	string.Empty));
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_Mappings);
			foreach (var mapping in m_settings.Mappings)
			{
				var importEmptyStr = mapping.ImportEmptyValues ? " ImportEmptyValues" : string.Empty;
				var identityFieldStr = mapping.IsIdentityMapping ? " IdentityField" : string.Empty;
				m_logger.AppendLine(mapping.FieldNameInFile + "=>" + mapping.FieldId + importEmptyStr + identityFieldStr);
			}
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_StartingImport);
			{
				var directory = new DirectoryInfo(m_settings.SourceDirectory);

				// Accumulates counts across files; Add does not carry over the VerificationFailed
				// flag.
				var results = new FileImportResult();

				// Only files whose extension compares equal to .csv through EqualsIC are read;
				// other files in the directory are left untouched.
				foreach (var file in directory.GetFiles().Where(fi => fi.Extension.EqualsIC(".csv")))
				{
					var fileResult = ImportFromFile(file.FullName);
					results.Add(fileResult);

					// The post action runs only when a file's header check passed, so a file that
					// was rejected is left in place.
					if (!fileResult.VerificationFailed)
					{
						DoPostAction(file.FullName);
					}
				}

				m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_ImportFinnished)
					.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_DataImportedSummary, results.NumImported))
					.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_DataSkippedSummary, results.NumSkipped));

				// When files are moved, the log is written next to them in the target folder;
				// otherwise it goes into the source directory.
				if (m_settings.AfterImportAction == FileAction.MoveFile)
				{
					WriteLogFile(m_settings.MoveFileTargetFolder);
				}
				else
				{
					WriteLogFile(m_settings.SourceDirectory);
				}
			}
		}

		/// <summary>
		/// Writes the current log as UTF-8 to importlog_ plus a yyMMddhhmmss timestamp and .txt;
		/// any exception is swallowed, so a failure leaves no file and no entry in the log.
		/// </summary>
		private void WriteLogFile(string folder)
		{
		   try
		   {
		   	var name = string.Format("importlog_{0:yyMMddhhmmss}.txt", DateTime.Now);
		   	var path = Path.Combine(folder, name);
		   	File.WriteAllText(path, Log, Encoding.UTF8);
		   }
		   catch
		   {}
		}

		/// <summary>
		/// Applies AfterImportAction to one imported file. Delete or move errors are logged with
		/// their message and do not stop the run, while an unknown enum value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void DoPostAction(string fileName)
		{
			switch (m_settings.AfterImportAction)
			{
				case FileAction.DeleteFile:
					m_logger.AppendFormat(Resources.ContactDataImporter_ImportLogPhrase_DeletingFile, fileName);
					try
					{
						File.Delete(fileName);
						m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_Ok);
					}
					catch (Exception exception)
					{
						m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_Failed);
						m_logger.AppendLine(exception.Message);
					}
					break;
				case FileAction.MoveFile:
					m_logger.AppendFormat(Resources.ContactDataImporter_ImportLogPhrase_MovingFile, fileName);
					try
					{
						// The moved file gets the current yyMMddhhmmss timestamp before its
						// extension, e.g. contacts.csv becomes contacts_ followed by those twelve
						// digits and .csv in MoveFileTargetFolder.
						File.Move(fileName, Path.Combine(m_settings.MoveFileTargetFolder, Path.GetFileNameWithoutExtension(fileName) + "_" + DateTime.Now.ToString("yyMMddhhmmss") + Path.GetExtension(fileName)));
						m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_Ok);
					}
					catch (Exception exception)
					{
						m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_Failed);
						m_logger.AppendLine(exception.Message);
					}
					break;
				case FileAction.Nothing:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Reads one file and returns its counts. A header that lacks a mapped column sets
		/// VerificationFailed and no record is read; otherwise each record is either skipped with a
		/// log line or imported.
		/// </summary>
		private FileImportResult ImportFromFile(string fileName)
		{
			FileImportResult result = new FileImportResult();

			m_logger.AppendLine(String.Format(Resources.ContactDataImporter_ImportLogPhrase_ImportingFile, fileName));

			using (var reader = new CsvReader(fileName))
			{
				reader.ValueSeparator = ';';
				// The first line of the file is taken as the header and supplies the column names
				// the mappings refer to.
				reader.ReadHeaderRecord();

				var headerRecord = reader.HeaderRecord;

				if (!VerifyFieldNames(headerRecord))
				{
					m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_VerificationFailed);

					result.VerificationFailed = true;
					return result;
				}

				var columns = GetColumnIndexes(headerRecord);

				// Record counter for the log, starting at 1 for the first data line after the
				// header.
				int i = 1;

				// Shared by all records of this file and passed to each field's SetValue; a new
				// cache is made per file.
				var dataCache = new Dictionary<string, object>();

				while (reader.HasMoreRecords)
				{
					m_logger.AppendLine(String.Format(Resources.ContactDataImporter_ImportLogPhrase_ImportingLine, i));
					i++;

					DataRecord record = reader.ReadDataRecord();

					// A record with more or fewer values than the header is skipped, since its
					// column positions would not line up.
					if (record.Values.Count != headerRecord.Values.Count)
					{
						m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_InvalidRecordValuesCount);

						result.NumSkipped++;

						continue;
					}

					var identityValue = GetIdentityValue(record, columns);

					// An empty identity value is only tolerated when new contacts may be created,
					// and it still goes through the person lookup below.
					if (string.IsNullOrEmpty(identityValue) && !m_settings.NewContactSettings.CreateNewContacts)
					{
						m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_IdentityValueIsMissing);

						result.NumSkipped++;

						continue;
					}

					var person = FindPersonByIdentityField(identityValue);

					// With no match the record is skipped, or with CreateNewContacts a new person
					// is started with the configured owner and category.
					if (person == null)
					{
						if (!m_settings.NewContactSettings.CreateNewContacts)
						{
							m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_PersonNotFound, m_identityMapping.FieldNameInFile, identityValue));

							result.NumSkipped++;

							continue;
						}
						person = GetNewPerson();
					}

					m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_ImportingPerson, m_identityMapping.FieldNameInFile, identityValue));

					// Counted before ImportRecord, so a record whose field values or save fail is
					// still counted as imported.
					result.NumImported++;

					ImportRecord(record, columns, person, dataCache);
				}
			}

			return result;
		}

		/// <summary>
		/// Creates a person through the collection's GetNew and presets owner group and contact
		/// category from the settings.
		/// </summary>
		private ts_DataPersonal GetNewPerson()
		{
			var person = m_persons.GetNew();

			person.BesitzerGruppe = m_ownerForNewEntries;
			person.ContactCategory = m_contactCategoryForNewEntries;

			return person;
		}

		private string GetIdentityValue(DataRecord record, Dictionary<string, int> columns)
		{
			return GetValueIgnoringCase(record, columns, m_identityMapping.FieldNameInFile);
		}

		/// <summary>
		/// The position of each column name of the header, matched case-insensitively under the
		/// current culture as in VerifyFieldNames; of names equal but for case the first column
		/// counts.
		/// </summary>
		private static Dictionary<string, int> GetColumnIndexes(HeaderRecord header)
		{
			var columns = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
			for (int i = 0; i < header.Values.Count; i++)
			{
				if (!columns.ContainsKey(header.Values[i]))
				{
					columns.Add(header.Values[i], i);
				}
			}
			return columns;
		}

		/// <summary>
		/// Looks the column up in the header index first; only a name missing from it falls back to
		/// the reader's own indexer. Mapped names have already been checked against the header by
		/// VerifyFieldNames before any record is read.
		/// </summary>
		private static string GetValueIgnoringCase(DataRecord record, Dictionary<string, int> columns, string fieldNameInFile)
		{
			int index;
			if (columns.TryGetValue(fieldNameInFile, out index))
			{
				return record.Values[index];
			}
			return record[fieldNameInFile];
		}

		/// <summary>
		/// Linear search over the preloaded persons; the first one the identity field reports as
		/// matching wins, so any further matches are never touched.
		/// </summary>
		private ts_DataPersonal FindPersonByIdentityField(string value)
		{
			var lookup = m_identityField;
			return m_persons.FirstOrDefault(p => lookup.Matches(p, value));
		}

		/// <summary>
		/// Counts for one file or, after Add, for the whole run.
		/// </summary>
		private struct FileImportResult
		{
			public int NumImported;
			public int NumSkipped;
			public bool VerificationFailed;

			public void Add(FileImportResult result)
			{
				NumImported += result.NumImported;
				NumSkipped += result.NumSkipped;
			}
		}

		/// <summary>
		/// Checks every mapping's column name against the header ignoring case and logs each
		/// missing name instead of stopping at the first; returns false if any was missing.
		/// </summary>
		private bool VerifyFieldNames(HeaderRecord header)
		{
			m_logger.AppendLine(Resources.ContactDataImporter_ImportLogPhrase_VerifyingMappings);

			var allFieldsFound = true;

			var fileFieldSet = new HashSet<string>(header.Values, new DynamicEqualityComparer<string>((a, b) => string.Equals(a, b, StringComparison.CurrentCultureIgnoreCase)));

			foreach (var mapping in m_settings.Mappings)
			{
				if (!fileFieldSet.Contains(mapping.FieldNameInFile))
				{
					m_logger.AppendLine(String.Format(Resources.ContactDataImporter_ImportLogPhrase_FieldNotFound, mapping.FieldNameInFile));
					allFieldsFound = false;
				}
			}

			return allFieldsFound;
		}

		/// <summary>
		/// Writes each mapped value into the person and saves it; a failing field is logged and the
		/// remaining fields are still processed.
		/// </summary>
		private void ImportRecord(DataRecord record, Dictionary<string, int> columns, ts_DataPersonal person, Dictionary<string, object> dataCache)
		{
			foreach (var mapping in m_settings.Mappings)
			{
				var fileValue = GetValueIgnoringCase(record, columns, mapping.FieldNameInFile);

				// Empty values are skipped unless the mapping asks for them, so an empty cell
				// normally keeps the person's current value.
				if (string.IsNullOrEmpty(fileValue) && !mapping.ImportEmptyValues) continue;

				IImportField<ts_DataPersonal> importField;

				if (m_importFields.TryGetValue(mapping.FieldId, out importField))
				{
					try
					{
						importField.SetValue(person, fileValue, dataCache);
					}
					catch (Exception exception)
					{
						m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_UnknownExceptionOnImportingValue, exception.Message));
					}
				}
				else
				{
					m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_InternalErrorFieldNotFound, mapping.FieldId));
				}
			}
			// Search-name creation and saving share one try, so a failure in either is logged and
			// the import moves on to the next record.
			try
			{
				// A person without a search name gets one built by the contact service from its
				// category's CompanyOrPerson value, surname and first name before saving.
				if (string.IsNullOrEmpty(person.Suchname))
				{
					var contactService = Dependency.Resolve<Jalbeno.Core.Interfaces.IContactService>();
					person.Suchname = contactService.CreateSearchName(person.ContactCategory.CompanyOrPerson, person.Nachname,
					                                                  person.Vorname);
				}
				person.Save();
			}
			catch (Exception exception)
			{
				m_logger.AppendLine(string.Format(Resources.ContactDataImporter_ImportLogPhrase_SavePersonDataFailed, exception.Message));
			}
		}
	}

	/// <summary>
	/// XML-serializable settings for one import run, loaded either from a file or from the stored
	/// global setting.
	/// </summary>
	[XmlRoot]
	public class ContactDataImportSettings
	{
		public ContactDataImportSettings()
		{
			NewContactSettings = new CreateNewContactSettings();
		}

		[XmlElement]
		public CreateNewContactSettings NewContactSettings { get; set; }

		[XmlElement]
		public string SourceDirectory { get; set; }

		[XmlElement]
		public FileAction AfterImportAction { get; set; }

		[XmlElement]
		public string MoveFileTargetFolder { get; set; }

		private List<FieldMapping> m_mappings;
		[XmlArray, XmlArrayItem("Mapping")]
		public List<FieldMapping> Mappings
		{
			// Created on first access, so Mappings is never null even after null has been
			// assigned.
			get { return m_mappings ?? (m_mappings = new List<FieldMapping>()); }
			set { m_mappings = value; }
		}

		/// <summary>
		/// Returns true with an empty message when valid, otherwise false with the first problem
		/// found. The new-contact requirements are checked first, then the count of identity
		/// mappings.
		/// </summary>
		public Tuple<bool, string> Verify()
		{
			if (NewContactSettings.CreateNewContacts)
			{
				var ownerId = NewContactSettings.OwnerId;

				if (!ownerId.HasValue)
				{
					return Tuple.Create(false, Resources.ContactDataImportSettings_Verify_ValueForOwnerMissing);
				}

				if (!NewContactSettings.DefaultContactCategoryId.HasValue)
				{
					return Tuple.Create(false, Resources.ContactDataImportSettings_Verify_ValueForDefaultContactCategoryMissing);
				}

				// Creating contacts requires a mapping to the field id PERSON_NAME, compared
				// case-sensitively here.
				if (Mappings.All(m => m.FieldId != "PERSON_NAME"))
				{
					return Tuple.Create(false, Resources.ContactDataImportSettings_Verify_MappingToPersonNameMissing);
				}
			}

			bool identifyFieldFound = false;
			// Exactly one mapping may be the identity mapping; the loop returns as soon as it
			// finds a second one.
			for (int i = 0; i < Mappings.Count; i++)
			{
				var mapping = Mappings[i];

				if (mapping.IsIdentityMapping)
				{
					if (identifyFieldFound)
					{
						return Tuple.Create(false, Resources.ContactDataImportSettings_Verify_MultipleIdentityColumnsFound);
					}
					identifyFieldFound = true;
				}
			}
			if (!identifyFieldFound)
			{
				return Tuple.Create(false, Resources.ContactDataImportSettings_Verify_IdentityColumnMissing);
			}

			return Tuple.Create(true, string.Empty);
		}
	}

	/// <summary>
	/// Settings for persons created when no existing person matches; the ids are only checked when
	/// CreateNewContacts is true.
	/// </summary>
	[XmlRoot]
	public class CreateNewContactSettings
	{
		[XmlElement]
		public bool CreateNewContacts { get; set; }
		[XmlElement]
		public int? OwnerId { get; set; }
		[XmlElement]
		public int? DefaultContactCategoryId { get; set; }
	}
}
