/*
 * Provides contact operations on person records: finding persons by one code matched against three
 * fields, building an unsaved note, writing a vCard to a stream, matching a salutation, composing
 * a search name of at most 20 characters and deciding write protection. Settings are read once in
 * the constructor and shared by the search-name and protection methods. The note data object is
 * created lazily on the first note. The protection wrappers all route through
 * IsPersonWriteProtected, which checks permission first, then the personnel number, then the two
 * optional setting flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Kontakt;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.VCard;

namespace Jalbeno.Contact.Services
{
    public class ContactService : IContactService
    {
        private readonly ISettingsService m_settingsService;
        private readonly ContactApplicationSettings m_setting;
        /// <summary>
        /// Built on the first AddContactNote call, so it uses the connection that is current at
        /// that moment rather than at construction.
        /// </summary>
        private readonly Lazy<ts_DataPersNotiz_C> m_personNoteDal;  
      
        public ContactService(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
            // Falls back to default settings when none are stored, so m_setting is never null
            // after construction.
            m_setting = m_settingsService.GetGlobalSetting<ContactApplicationSettings>() ?? new ContactApplicationSettings();
            m_personNoteDal = new Lazy<ts_DataPersNotiz_C>(() => new ts_DataPersNotiz_C(ts_evt.aktConnection, -100));
        }
		
        /// <summary>
        /// Runs three separate queries with the same code. Union keeps the match-code hits first,
        /// then adds search-name and last-name hits that the default equality comparer of
        /// ts_DataPersonal does not treat as already present.
        /// </summary>
        public IEnumerable<ts_DataPersonal> GetContactByMatchCode(string matchCode)
        {
            var filterMatchCodeMask = new PersonFilter{MatchCode = matchCode};
            var personsByMatchCode = new ts_DataPersonal_C(ts_evt.aktConnection, filterMatchCodeMask); 

            // The match-code filter keeps the filter's default operator, while the search-name and
            // last-name filters demand an exact match.
            var filterSearchNameMask = new PersonFilter { Searchname = matchCode, SearchnameBy = PersonFilter.RelationalOperator.RelOp_Exact };
            var personsBySearchName = new ts_DataPersonal_C(ts_evt.aktConnection, filterSearchNameMask);
            
            var filterLastnameMask = new PersonFilter { Lastname = matchCode, LastnameBy = PersonFilter.RelationalOperator.RelOp_Exact };
            var personsByLastName = new ts_DataPersonal_C(ts_evt.aktConnection,  filterLastnameMask);

            return personsByMatchCode.Union(personsBySearchName).Union(personsByLastName);   
        }

        public OperationResult<ts_DataPersNotiz> AddContactNote(ts_DataPersonal person, ts_DataKomTyp.KomTyp type, string subject, string body)
        {
            // TRICKY: Create note by hand to avoid reloading the person (selektPerson)
            var newNote = m_personNoteDal.Value.GetNew();
            // The first cached note type with the requested communication type is used. When none
            // exists, a failed result carrying a message is returned and the new note is left
            // unfilled.
            var noteType = ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.tsNotizTypList).FirstOrDefault(a => a.KomTyp == type);
            if (noteType == null)
            {
                return new OperationResult<ts_DataPersNotiz>(Resources.ContactService_AddContactNote_NoteTypeNotFoundMessage);
            }

            // Nothing in this method saves the note; the caller receives it in the result.
            newNote.Person = person;
            newNote.NoteType = noteType;
            newNote.Notizen = body;
            newNote.Inhalt = subject;
            return new OperationResult<ts_DataPersNotiz>(newNote);
        }

        public void WriteVCardToStream(ts_DataPersonal person, Stream stream, bool withDetails = false)
        {
            Requires.NotNull(person, "person");
            Requires.NotNull(stream, "stream");

            var vCardCreator = new VCardBuilder();
            // The prefix joins salutation and title with a space, and the formatted name comes
            // from the person's "R" string format.
            vCardCreator.SetName(person.Nachname, person.Vorname, person.MiddleNames, person.Anrede.AddWithSpace(person.Titel), person.ToString("R"));
            person.Adressen.ForEach(vCardCreator.AddAddress);
            person.ComEntries.ForEach(vCardCreator.AddComEntry);
            vCardCreator.AddRev();
            // The personnel record number serves as the vCard's unique id.
            vCardCreator.AddUniqueId(person.PersNr.ToString());

            // Details are written only on request. A missing PersDetails yields a null birth date
            // and an empty memo, while PFunktion is still passed.
            if (withDetails)
            {
                DateTime? geburtsdatum = null;
                string memo = string.Empty;
                if (person.PersDetails != null)
                {
                    geburtsdatum = person.PersDetails.Geburtsdatum;
                    memo = person.PersDetails.Memo;
                }
                vCardCreator.SetPersonDetails(geburtsdatum, memo, person.PFunktion);
            }
            vCardCreator.SaveToStream(stream);
        }

        /// <summary>
        /// Returns the first cached salutation whose name occurs anywhere in the prefix, ignoring
        /// case, or null if none does. For example, a salutation named "mr" matches "Mr. Smith".
        /// Empty names are filtered out because an empty string is contained in every prefix.
        /// </summary>
        public ts_DataAnrede ParseTitle(string prefix)
        {
            var titles = ts_evt.BasicCache.GetData_C<ts_DataAnrede_C>(ts_BasicData.tsBezAnderung).Where(t => !string.IsNullOrEmpty(t.Name));
            var title = titles.FirstOrDefault(t => prefix.ToLower().Contains(t.Name.ToLower()));
            return title;
        }

        public bool IsKomDataWriteprotected(ts_DataPersonal person)
        {
            return IsPersonWriteProtected(person, useComProtectionSetting: true);
        }

        /// <summary>
        /// A name is protected when either the communication or the address setting applies.
        /// </summary>
        public bool IsNameWriteprotected(ts_DataPersonal person)
        {
            return IsPersonWriteProtected(person, useComProtectionSetting: true, useAddressProtectionSetting: true);
        }

        public void AutoConnectWithComEntry(ts_DataKom comEntry, string subject)
        {
            Kontakt.Kom.Verbinden.Auto(comEntry, comEntry.Person, subject);
        }

        /// <summary>
        /// A locked entry is protected even when its person is not.
        /// </summary>
        public bool IsKomDataEntryWriteprotected(ts_DataKom com)
        {
            if (IsPersonWriteProtected(com.Person, true, false))
            {
                return true;
            }
            if (com.IsLocked)
            {
                return true;
            }
            return false;
        }

        public bool IsAddressDataWriteprotected(ts_DataPersonal person)
        {
            return IsPersonWriteProtected(person, false, true);
        }

        public IList<ts_Module> NotCreatableByUserModulList
        {
            get { return m_setting.NotCreatableByUser; }
        }

        public string CreateSearchName(ts_DataContactCategory.CompanyPerson contactType, string name, string firstName)
        {
            return CreateSearchName(contactType, name, firstName, m_setting.SearchNameSetting);
        }

        /// <summary>
        /// Worked example with 1 first-name char, delimiter ", " and dot ".": "Miller" and "John"
        /// give "Miller, J." For "Jo", its length 2 is not above 1 + 1, so both letters are taken
        /// and no dot follows, giving "Miller, Jo". Companies never get a first-name part.
        /// </summary>
        public static string CreateSearchName(
            ts_DataContactCategory.CompanyPerson contactType, string name, string firstName, SearchNameSettings settings)
        {
            // Truncating first guarantees the result never exceeds 20 characters, whatever
            // follows.
            var newSearchName = name.Left(20);
            if (contactType != ts_DataContactCategory.CompanyPerson.cpCompany
                && settings.NumberOfCharsOfFirstName != 0       // TRICKY: If number of chars is 0 we do nothing
                && !string.IsNullOrWhiteSpace(firstName)        // TRICKY: it's allowed to have no firstname in general
                && newSearchName.Length < 20)                   // TRICKY: If the name is already longer or equal than 20 no firstname part is added here
            {
                var availableCharCount = 20 - newSearchName.Length; // Greater equal 1

                if (availableCharCount > settings.NameDelimiter.Length) // TRICKY: if the delimiter would take all available chars we can't add a firstname part
                {
                    int numberOfFirstNameCharsToAdd;
                    if (firstName.Length <= settings.NumberOfCharsOfFirstName + settings.FirstNameCharDot.Length) // TRICKY: If the firstname plus dot has lower or equal len than the number of chars set 
                    {                                                                                             // we don't want to add a dot after the complete firstname, so we adapt the num of chars to add here
                        numberOfFirstNameCharsToAdd = firstName.Length;
                    }
                    else
                    {
                        numberOfFirstNameCharsToAdd = settings.NumberOfCharsOfFirstName;
                    }

                    // Clamps to the space left after the delimiter. With a 17-character name and
                    // ", ", only 1 first-name char fits, and a one-character dot then no longer
                    // fits.
                    numberOfFirstNameCharsToAdd = Math.Min(availableCharCount - settings.NameDelimiter.Length, numberOfFirstNameCharsToAdd);

                    newSearchName = newSearchName + settings.NameDelimiter + firstName.Left(numberOfFirstNameCharsToAdd);

                    // TRICKY: check if the dot fits
                    if (20 - newSearchName.Length >= settings.FirstNameCharDot.Length
                        && firstName.Length > numberOfFirstNameCharsToAdd)
                    {
                        newSearchName += settings.FirstNameCharDot;
                    }
                }
            }
            return newSearchName;
        }

        /// <summary>
        /// Lacking Write permission always protects. Without a personnel number the settings are
        /// ignored. A null setting flag counts as off.
        /// </summary>
        public bool IsPersonWriteProtected(ts_DataPersonal person, bool useComProtectionSetting = false, bool useAddressProtectionSetting = false)
        {
            Requires.NotNull(person, "person");

            if (person.Permission < ts_DataClass.DPermissionFlags.Write)
            {
                return true;
            }

            if (string.IsNullOrEmpty(person.PersonnelNo))
            {
                return false;
            }

            if (useComProtectionSetting && m_setting.WriteProtectComEntriesOfContactsWithPersonnelNumber != null 
                && m_setting.WriteProtectComEntriesOfContactsWithPersonnelNumber.Value)
            {
                return true;
            }

            if (useAddressProtectionSetting && m_setting.WriteProtectAddressOfContactsWithPersonnelNumber != null 
                && m_setting.WriteProtectAddressOfContactsWithPersonnelNumber.Value)
            {
                return true;
            }
            return false;
        }
    }
}
