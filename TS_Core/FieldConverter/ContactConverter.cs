/*
 * Resolves a person's fields for document templates. Fixed names go through a lazily built lookup,
 * and names with the supplementary prefix are answered from the person's additional data. Prefixed
 * names lead to converters of the primary address, the details and the primary company.
 * Communication fields share one entry filter that applies the secret-entry setting, which is read
 * from SettingsDictionary each time a value is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>
    /// The fields of contacts ("person."): names, salutations, birthday, category, communication (the first
    /// entry of a kind, or the private or business ones joined, as the address plan's "phones" and "phonecoms";
    /// without secret entries when the setting "HideSecretComEntries" is true), "address." of the
    /// primary address, "primarycontact." of the primary company and "supplementarydata$Name" of the
    /// additional data of that name.
    /// </summary>
    public class ContactConverter : ConverterBase<ts_DataPersonal>
    {
        /// <summary>
        /// Any field name that starts with this, in any case, is looked up in the additional data
        /// by the rest of the name.
        /// </summary>
        private const string SupplementaryDataPrefix = "supplementarydata$";

        /// <summary>
        /// Kept per instance, unlike the static tables of the other converters. The communication
        /// fields call instance methods that read this converter's SettingsDictionary.
        /// </summary>
        private Dictionary<string, IConverterField> m_fields;

        public ContactConverter(IList<ts_DataPersonal> persons)
            : base(persons)
        {
        }

        public ContactConverter(ts_DataPersonal person)
            : base(person)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "person."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                // Built on the first read and reused afterwards; keys match without regard to
                // case. "fax" and "faxcom" both give the first fax entry, while "faxcoms" gives
                // the business faxes joined. The birthday falls back to the short date through
                // ContractConverter.Pattern.
                return m_fields ?? (m_fields = new List<IConverterField>
                {
                    new DynamicConverterField<ts_DataPersonal>("name", (p, s) => p.Nachname),
                    new DynamicConverterField<ts_DataPersonal>("lastname", (p, s) => p.Nachname),
                    new DynamicConverterField<ts_DataPersonal>("firstname", (p, s) => p.Vorname),
                    new DynamicConverterField<ts_DataPersonal>("middlenames", (p, s) => p.MiddleNames),
                    new DynamicConverterField<ts_DataPersonal>("fullname", (p, s) => p.Fullname),
                    new DynamicConverterField<ts_DataPersonal>("searchname", (p, s) => p.Suchname),
                    new DynamicConverterField<ts_DataPersonal>("title", (p, s) => p.Titel),
                    new DynamicConverterField<ts_DataPersonal>("salutation", (p, s) => p.Anrede),
                    new DynamicConverterField<ts_DataPersonal>("personalsalutation", (p, s) => p.AnsprachePersoenlich),
                    new DynamicConverterField<ts_DataPersonal>("adresssalutation", (p, s) => p.AnschriftAnrede),
                    new DynamicConverterField<ts_DataPersonal>("address", (p, s) => p.Adresse),
                    new DynamicConverterField<ts_DataPersonal>("birthday", (p, s) => p.Birthday == null ? string.Empty : p.Birthday.Value.ToString(ContractConverter.Pattern(s))),
                    new DynamicConverterField<ts_DataPersonal>("category", (p, s) => p.ContactCategory == null ? string.Empty : p.ContactCategory.Name),
                    new DynamicConverterField<ts_DataPersonal>("personnelno", (p, s) => p.PersonnelNo),
                    new DynamicConverterField<ts_DataPersonal>("phone", (p, s) => Com(p, ts_DataKomTyp.KomTyp.Telefon)),
                    new DynamicConverterField<ts_DataPersonal>("mobile", (p, s) => Com(p, ts_DataKomTyp.KomTyp.Handy)),
                    new DynamicConverterField<ts_DataPersonal>("fax", (p, s) => Com(p, ts_DataKomTyp.KomTyp.Fax)),
                    new DynamicConverterField<ts_DataPersonal>("faxcom", (p, s) => Com(p, ts_DataKomTyp.KomTyp.Fax)),
                    new DynamicConverterField<ts_DataPersonal>("email", (p, s) => Com(p, ts_DataKomTyp.KomTyp.EMail)),
                    new DynamicConverterField<ts_DataPersonal>("homepage", (p, s) => Com(p, ts_DataKomTyp.KomTyp.Homepage)),
                    new DynamicConverterField<ts_DataPersonal>("phones", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.Telefon, false)),
                    new DynamicConverterField<ts_DataPersonal>("phonecoms", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.Telefon, true)),
                    new DynamicConverterField<ts_DataPersonal>("mobilephones", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.Handy, false)),
                    new DynamicConverterField<ts_DataPersonal>("mobilephonecoms", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.Handy, true)),
                    new DynamicConverterField<ts_DataPersonal>("faxs", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.Fax, false)),
                    new DynamicConverterField<ts_DataPersonal>("faxcoms", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.Fax, true)),
                    new DynamicConverterField<ts_DataPersonal>("emails", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.EMail, false)),
                    new DynamicConverterField<ts_DataPersonal>("emailcoms", (p, s) => Coms(p, ts_DataKomTyp.KomTyp.EMail, true)),
                    new DynamicConverterField<ts_DataPersonal>("street", (p, s) => p.Str),
                    new DynamicConverterField<ts_DataPersonal>("zip", (p, s) => p.PLZ),
                    new DynamicConverterField<ts_DataPersonal>("city", (p, s) => p.Ort),
                    new DynamicConverterField<ts_DataPersonal>("country", (p, s) => p.Land)
                }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Made anew on every read. Each entry wraps the matching part of the person and passes
        /// null on when there is no person, so field names can still be listed.
        /// </summary>
        public override Dictionary<string, Func<ts_DataPersonal, IConverter>> SubConverter
        {
            get
            {
                // The primary company's converter gets this converter's SettingsDictionary, so
                // hiding secret entries also applies to the company's communication fields.
                return new Dictionary<string, Func<ts_DataPersonal, IConverter>>
                {
                    // A converter of no person (made for its field names) lists no fields of a primary contact,
                    // which would be another converter of no person without end.
                    { "address.", p => new AddressConverter(p == null ? null : p.PrimaerAdresse) },
                    { "detail.", p => new PersDetailConverter(p == null ? null : p.PersDetails) },
                    { "primarycontact.", p => p == null ? (IConverter)new EmptyConverter() : new ContactConverter(p.PrimaerFirma) { SettingsDictionary = SettingsDictionary } }
                };
            }
        }

        /// <summary>
        /// Checked before the base lookup, so a name with the supplementary prefix never reaches
        /// the fixed fields. For example, "supplementarydata$Size" looks for an entry called "Size"
        /// in any case. When none exists, it returns false with empty text.
        /// </summary>
        protected override bool InternalGetValue(ts_DataPersonal data, string fieldName, out string fieldValue, string pattern, object parameters)
        {
            if (fieldName.StartsWith(SupplementaryDataPrefix, StringComparison.OrdinalIgnoreCase))
            {
                string name = fieldName.Substring(SupplementaryDataPrefix.Length);
                // When several entries share a name, the first match wins.
                ts_DataPersZusatz entry = data.ZusatzDaten.FirstOrDefault(z => string.Equals(z.Bezeichnung, name, StringComparison.OrdinalIgnoreCase));
                fieldValue = entry == null ? string.Empty : entry.ZDValue;
                return entry != null;
            }
            return base.InternalGetValue(data, fieldName, out fieldValue, pattern, parameters);
        }

        /// <summary>The first entry of the kind (business ones last); secret ones are left out when the settings say so.</summary>
        private string Com(ts_DataPersonal person, ts_DataKomTyp.KomTyp kind)
        {
            // Private entries sort before business ones, then by Sort: a private phone with Sort 5
            // wins over a business phone with Sort 1.
            ts_DataKom entry = Entries(person, kind).OrderBy(c => c.PersKTyp.IsCommercial ? 1 : 0).ThenBy(c => c.Sort).FirstOrDefault();
            return entry == null ? string.Empty : entry.Eintrag;
        }

        /// <summary>The private or the business entries of the kind (the address plan's "phones", "phonecoms"...), joined by ", ".</summary>
        private string Coms(ts_DataPersonal person, ts_DataKomTyp.KomTyp kind, bool commercial)
        {
            // Entries are ordered by Sort before joining: private phones with Sort 2 and 1 come
            // out in the order 1, 2. When nothing matches, the result is empty text.
            return string.Join(", ", Entries(person, kind).Where(c => c.PersKTyp.IsCommercial == commercial).OrderBy(c => c.Sort).Select(c => c.Eintrag));
        }

        /// <summary>The entries of the kind; secret ones are left out when the settings say so.</summary>
        private IEnumerable<ts_DataKom> Entries(ts_DataPersonal person, ts_DataKomTyp.KomTyp kind)
        {
            object hide;
            // Only a stored bool true turns hiding on. A missing key, or a value of another type
            // such as the text "true", leaves secret entries in.
            bool hideSecret = SettingsDictionary.TryGetValue("HideSecretComEntries", out hide) && hide is bool && (bool)hide;
            // Deleted entries and entries without a communication type are always left out,
            // whatever the setting.
            return person.ComEntries.Where(c => !c.IsDeleted && c.PersKTyp != null && c.PersKTyp.KTyp == kind && !(hideSecret && c.IsSecret));
        }
    }
}
