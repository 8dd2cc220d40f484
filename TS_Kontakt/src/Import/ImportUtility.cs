/*
 * Helpers around the contact import: discovering import fields by reflection, reading a CSV
 * header, and running an automatic import from a settings file or from the stored global setting,
 * which SaveAutoImportSettings and LoadAutoImportSettings keep under the same section and key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Logging;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;
using Jalbeno.DataClasses;

namespace Jalbeno.Kontakt.Import
{
	public static class ImportUtility
	{
		/// <summary>
		/// Finds every non-abstract type in this assembly assignable to IImportField&lt;T&gt; and
		/// resolves an instance through the dependency container; the query is deferred, so each
		/// enumeration resolves the instances again.
		/// </summary>
		public static IEnumerable<IImportField<T>> LookupImportFields<T>()
		{
			var assembly = Assembly.GetAssembly(typeof(ImportUtility));
			return
				assembly.GetTypes()
					.Where(t => typeof (IImportField<T>).IsAssignableFrom(t) && !t.IsAbstract)
					.Select(t => (IImportField<T>) Dependency.Resolve(t));
		}

		/// <summary>
		/// Returns the header column names of a file, using the same semicolon separator as the
		/// importer.
		/// </summary>
		public static IList<string> ReadFieldNames(Stream fileStream)
		{
			using (var reader = new CsvReader(fileStream))
			{
				reader.ValueSeparator = ';';
				reader.ReadHeaderRecord();

				return reader.HeaderRecord.Values;
			}
		}

		/// <summary>
		/// Does nothing unless the current user is in the Konfigurieren database role. Settings
		/// load errors are logged and end the run, while errors from the importer's constructor or
		/// Import reach the caller.
		/// </summary>
		public static void RunAutomaticImport([CanBeNull] string settingsFileName, ILog log)
		{
			if (!ts_Security.IsMemberInDatabaseRole("Konfigurieren"))
				return;

			ContactDataImportSettings importSettings;
			if (!string.IsNullOrEmpty(settingsFileName))
			{
				try
				{
					importSettings = ts_Serialization.LoadObjectFromFile<ContactDataImportSettings>(settingsFileName,
						System.Text.Encoding.UTF8);
				}
				catch (Exception exception)
				{
					log.Error(handler => handler("Error Loading Settings from File '{0}'.", settingsFileName), exception);
					return;
				}
			}
			else
			{
				importSettings = LoadAutoImportSettings();
			}
			
			if (importSettings == null)
				return;

			var importer = new ContactDataImporter(importSettings);
			importer.Import();
		}

		public static void SaveAutoImportSettings(ContactDataImportSettings settings)
		{
			ts_DataSetting_C.SetGlobalSetting("Import", "AutomaticContactImport", settings);
		}

		public static ContactDataImportSettings LoadAutoImportSettings()
		{
			return ts_DataSetting_C.GetGlobalSetting<ContactDataImportSettings>("Import", "AutomaticContactImport", null);
		}
	}
}
