/*
 * Holds contact application settings mapped to XML. When the two nullable write-protection flags
 * are unset, they fall back to the general personnel-number flag. The constructor fills the module
 * list and the search settings, so both start non-null.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.AttributeClasses;
using System.ComponentModel;
using System.Xml.Serialization;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Kontakt
{
    [XmlRoot]
    [SettingsInfo("theaContact","ApplicationSettings")]
    public class ContactApplicationSettings
    {
        /// <summary>
        /// Null means no explicit value has been set, and the getters below then defer to the
        /// general flag.
        /// </summary>
        private bool? m_writeProtectComEntriesOfContactsWithPersonnelNumber;
        private bool? m_writeProtectAddressOfContactsWithPersonnelNumber;

        public ContactApplicationSettings()
        {
            NotCreatableByUser = new List<ts_Module>();
            SearchNameSetting = new SearchNameSettings();

        }

        [Browsable(false)]
        public bool? WriteProtectComEntriesOfContactsWithPersonnelNumber
        {
            // This never yields null: an unset field returns the general flag. With the field null
            // and the general flag true, this reads true, while an explicit false reads false.
            get { return m_writeProtectComEntriesOfContactsWithPersonnelNumber == null ? WriteProtectContactsWithPersonnelNunumber : m_writeProtectComEntriesOfContactsWithPersonnelNumber.Value; }
            // Assigning null restores the fallback.
            set { m_writeProtectComEntriesOfContactsWithPersonnelNumber = value; }
        }

        [Browsable(false)]
        public bool WriteProtectContactsWithPersonnelNunumber { get; set; }

        [Browsable(false)]
        public bool? WriteProtectAddressOfContactsWithPersonnelNumber
        {
            // Uses the same fallback as WriteProtectComEntriesOfContactsWithPersonnelNumber, here
            // for the address flag.
            get { return m_writeProtectAddressOfContactsWithPersonnelNumber == null ? WriteProtectContactsWithPersonnelNunumber : m_writeProtectAddressOfContactsWithPersonnelNumber.Value; }
            set { m_writeProtectAddressOfContactsWithPersonnelNumber = value; }
        }

        [LocalizedDisplayName("ContactApplicationSettings_NotCreatableByUser")]
        [LocalizedDescriptionAttribute("ContactApplicationSettings_NotCreatableByUser_Description")]
        public List<ts_Module> NotCreatableByUser { get; set; }

       [Browsable(false)]
        public SearchNameSettings SearchNameSetting { get; set; }
    }
}
