using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal
    {
        private ts_DataPersDetail m_details;
        private bool m_detailsLoaded;
        private ts_DataPersonInternalData m_internalData;
        private bool m_internalDataLoaded;
        private List<ts_DataPersZusatz> m_additionalData;
        private List<ts_DataPersAgentur> m_children;
        private List<ts_DataPersAgentur> m_parents;
        private List<ts_DataPersContract> m_contracts;
        private List<ts_DataPersNotiz> m_notes;
        private List<ts_DataPersDataCategoryData> m_categoryData;
        private ts_DataQualification_Person_C m_qualifications;
        private List<ts_DataPersonPermissionGroup> m_permissionGroups;
        private ts_DataAddress m_primaryAddress;
        private List<ts_DataBankAccount> m_bankAccounts;

        /// <summary>The personal details: null without the right to read them; a new untouched row (stored with the person once changed) when the person has none.</summary>
        public ts_DataPersDetail PersDetails
        {
            get
            {
                if (!m_detailsLoaded)
                {
                    m_detailsLoaded = true;
                    if (ts_DataPersDetail_C.GetPermission() == SQLRight.None)
                        m_details = null;
                    else
                        m_details = new ts_DataPersDetail_C(Connection, PersNr).FirstOrDefault() ?? new ts_DataPersDetail(Connection) { PersNr = PersNr, IsDirty = false };
                }
                return m_details;
            }
            set
            {
                m_details = value;
                m_detailsLoaded = true;
            }
        }

        /// <summary>The bank accounts (read once), the main one first.</summary>
        public List<ts_DataBankAccount> BankAccounts
        {
            get { return m_bankAccounts ?? (m_bankAccounts = new ts_DataBankAccount_C(Connection, PersNr)); }
        }

        /// <summary>The confidential data; null when the person has none.</summary>
        public ts_DataPersonInternalData InternalData
        {
            get
            {
                if (!m_internalDataLoaded)
                {
                    m_internalDataLoaded = true;
                    m_internalData = new ts_DataPersonInternalData_C(Connection, PersNr).FirstOrDefault();
                }
                return m_internalData;
            }
            set
            {
                m_internalData = value;
                m_internalDataLoaded = true;
            }
        }

        private ts_DataPersEmployee m_persEmployee;

        /// <summary>The staff data (read once); null when the person has none. A new row set here gets the person.</summary>
        public ts_DataPersEmployee PersEmployee
        {
            get { return m_persEmployee ?? (m_persEmployee = new ts_DataPersEmployee_C(Connection, PersNr).FirstOrDefault()); }
            set
            {
                m_persEmployee = value;
                if (value != null)
                    value.PersNr = PersNr;
            }
        }

        /// <summary>The cost centre the person books on by default (of the staff data); null when none is set.</summary>
        public Budget.ts_DataCostCenter DefaultCostCenter
        {
            get
            {
                ts_DataPersEmployee employee = PersEmployee;
                return employee == null ? null : employee.DefaultCostCenter;
            }
        }

        /// <summary>The additional data.</summary>
        public List<ts_DataPersZusatz> ZusatzDaten
        {
            get { return m_additionalData ?? (m_additionalData = new ts_DataPersZusatz_C(Connection, PersNr)); }
        }

        public void ReloadZusatzdaten()
        {
            m_additionalData = null;
        }

        /// <summary>The texts the person has in the categories of personal data.</summary>
        public List<ts_DataPersDataCategoryData> PersDataCategoryData
        {
            get { return m_categoryData ?? (m_categoryData = new ts_DataPersDataCategoryData_C(Connection, PersNr)); }
        }

        /// <summary>The qualifications of the person.</summary>
        public ts_DataQualification_Person_C Qualifications
        {
            get { return m_qualifications ?? (m_qualifications = new ts_DataQualification_Person_C(Connection, PersNr)); }
        }

        /// <summary>The notes on the contact, the latest first.</summary>
        public List<ts_DataPersNotiz> Kontaktnotizen
        {
            get { return m_notes ?? (m_notes = new ts_DataPersNotiz_C(Connection, PersNr)); }
        }

        /// <summary>The relations in which the contact is the parent (its employees, partners, ...).</summary>
        public List<ts_DataPersAgentur> ChildKontakte
        {
            get { return m_children ?? (m_children = new ts_DataPersAgentur_C(Connection, PersNr, true)); }
        }

        /// <summary>The relations in which the contact is the child (its companies, agencies, ...).</summary>
        public List<ts_DataPersAgentur> ParentKontakt
        {
            get { return m_parents ?? (m_parents = new ts_DataPersAgentur_C(Connection, PersNr, false)); }
        }

        public void ReloadAgentuen()
        {
            m_children = null;
        }

        public void ReloadParent()
        {
            m_parents = null;
            m_primaryAddress = null;
        }

        /// <summary>The contracts of the person.</summary>
        public List<ts_DataPersContract> Contracts
        {
            get { return m_contracts ?? (m_contracts = Connection.Load(ts_DataPersContract.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.VertragVon", r => new ts_DataPersContract(Connection, r), PersNr)); }
        }

        public void ReloadContracts()
        {
            m_contracts = null;
        }

        /// <summary>The groups the contact is released to.</summary>
        public List<ts_DataPersonPermissionGroup> PermissionGroups
        {
            get { return m_permissionGroups ?? (m_permissionGroups = new ts_DataPersonPermissionGroup_C(Connection, PersNr)); }
        }

        /// <summary>The right of the user on the contact: the right on the table, only reading for a contact not released to the user.</summary>
        public SQLRight Permission
        {
            get
            {
                SQLRight right = ts_DataPersonal_C.Permission;
                return right > SQLRight.Read && !IsReleasedToUser ? SQLRight.Read : right;
            }
        }

        /// <summary>Whether the contact is public, has no owner group, or is owned by or released to a group of the user.</summary>
        internal bool IsReleasedToUser
        {
            get
            {
                if (BesitzerGruppeId == null || IsPublic || ts_evt.Security == null)
                    return true;
                List<int> groups = ts_evt.Security.User.UserGroups.Select(g => g.GruppeID).ToList();
                return groups.Count == 0 || groups.Contains(BesitzerGruppeId.Value) || PermissionGroups.Any(g => groups.Contains(g.GruppeID));
            }
        }

        /// <summary>Whether the user sees the secret entries: for a contact of a group of the user, or one released to a group of the user with access to secret data.</summary>
        public bool HasAccessToSecretData
        {
            get
            {
                if (ts_evt.Security == null || BesitzerGruppeId == null)
                    return true;
                List<int> groups = ts_evt.Security.User.UserGroups.Select(g => g.GruppeID).ToList();
                return groups.Contains(BesitzerGruppeId.Value) || PermissionGroups.Any(g => g.HasAccessToSecretContactData && groups.Contains(g.GruppeID));
            }
        }

        public string MiddleNames
        {
            get { return PersDetails == null ? string.Empty : PersDetails.MiddleNames; }
        }

        /// <summary>The salutation word ("Herr", "Frau").</summary>
        public string Anrede
        {
            get { return DataAnrede == null ? string.Empty : DataAnrede.Name; }
        }

        /// <summary>The salutation word, or the category for a company.</summary>
        public string AnredeFirma
        {
            get { return IsCompany && ContactCategory != null ? ContactCategory.Name : Anrede; }
        }

        /// <summary>The opening of a personal letter ("Lieber Hans").</summary>
        public string AnsprachePersoenlich
        {
            get { return DataAnrede == null ? Vorname : JoinWords(DataAnrede.BriefAnredePersoenlich, Vorname); }
        }

        /// <summary>The opening of a letter to the main address: through the company the letter goes to when that is the main address.</summary>
        public string AnsprachePrimaer
        {
            get
            {
                ts_DataPersAgentur relation = PrimaryCompanyRelation;
                return relation != null && !string.IsNullOrEmpty(relation.BriefAnrede) ? relation.BriefAnrede : Ansprache;
            }
        }

        /// <summary>The relation to the company whose address is the main address; null when the own address is.</summary>
        public ts_DataPersAgentur PrimaryCompanyRelation
        {
            get
            {
                if (PrimFirma == -1)
                    return null;
                ts_DataPersAgentur relation = ParentKontakt.FirstOrDefault(a => a.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Employee);
                if (relation == null || relation.Parent == null)
                    return null;
                // Chosen automatically, the company's address is the main one only when the person has none.
                return PrimFirma == -2 || Adressen.Count == 0 ? relation : null;
            }
        }

        /// <summary>The company of the person (the parent of its first employee relation); null when there is none.</summary>
        public ts_DataPersonal PrimaerFirma
        {
            get
            {
                ts_DataPersAgentur relation = ParentKontakt.FirstOrDefault(a => a.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Employee);
                return relation == null ? null : relation.Parent;
            }
        }

        /// <summary>The main address: the own first one, or the company's (PrimFirma); null when there is none.</summary>
        public ts_DataAddress PrimaerAdresse
        {
            get
            {
                if (m_primaryAddress == null)
                {
                    ts_DataPersAgentur relation = PrimaryCompanyRelation;
                    m_primaryAddress = relation != null ? relation.Parent.Adressen.FirstOrDefault() : Adressen.FirstOrDefault(a => !a.IsDeleted);
                }
                return m_primaryAddress;
            }
        }

        public void ReloadprimaereAdresse()
        {
            m_primaryAddress = null;
        }

        /// <summary>The address of a letter: salutation, name, the company when the letter goes there, and the lines of the main address.</summary>
        public string Adresse
        {
            get
            {
                ts_DataAddress address = PrimaerAdresse;
                if (address == null)
                    return string.Empty;
                List<string> lines = new List<string> { AnschriftAnrede, JoinWords(Titel, Vorname, Nachname) };
                ts_DataPersAgentur relation = PrimaryCompanyRelation;
                if (relation != null)
                    lines.Insert(0, relation.Parent.Fullname);
                lines.Add(address.Anschrift);
                return string.Join(Environment.NewLine, lines.Where(l => !string.IsNullOrEmpty(l)));
            }
        }

        /// <summary>The street of the main address (empty without address); PLZ, Ort, Land and Co likewise.</summary>
        public string Str
        {
            get { return PrimaerAdresse == null ? string.Empty : PrimaerAdresse.Str; }
        }

        public string PLZ
        {
            get { return PrimaerAdresse == null ? string.Empty : PrimaerAdresse.Plz; }
        }

        public string Ort
        {
            get { return PrimaerAdresse == null ? string.Empty : PrimaerAdresse.Ort; }
        }

        public string Land
        {
            get { return PrimaerAdresse == null ? string.Empty : PrimaerAdresse.Land; }
        }

        /// <summary>The name of the country of the main address.</summary>
        public string LandLang
        {
            get
            {
                ts_DataLand country = PrimaerAdresse == null ? null : PrimaerAdresse.Country;
                return country == null ? Land : country.Name;
            }
        }

        public string Co
        {
            get { return PrimaerAdresse == null ? string.Empty : PrimaerAdresse.Co; }
        }

        /// <summary>The first e-mail address (a business one before a private one); empty when there is none.</summary>
        public string Mail
        {
            get { return ComEntry(ts_DataKomTyp.KomTyp.EMail, true); }
        }

        /// <summary>The first private phone number.</summary>
        public string Tel
        {
            get { return ComEntry(ts_DataKomTyp.KomTyp.Telefon, false); }
        }

        /// <summary>The first business phone number.</summary>
        public string TelGesch
        {
            get
            {
                string business = ComEntries.Where(c => c.PersKTyp != null && (c.PersKTyp.KTyp == ts_DataKomTyp.KomTyp.BusinessPhone || (c.PersKTyp.KTyp == ts_DataKomTyp.KomTyp.Telefon && c.PersKTyp.IsCommercial)))
                                            .Select(c => c.Eintrag).FirstOrDefault();
                return business ?? string.Empty;
            }
        }

        public string Handy
        {
            get { return ComEntry(ts_DataKomTyp.KomTyp.Mobilphone, false); }
        }

        public string Fax
        {
            get { return ComEntry(ts_DataKomTyp.KomTyp.Fax, false); }
        }

        /// <summary>The fax number of the person's company.</summary>
        public string FaxParentFirma
        {
            get { return PrimaerFirma == null ? string.Empty : PrimaerFirma.Fax; }
        }

        /// <summary>The first entry of the kind; business entries first or last.</summary>
        private string ComEntry(ts_DataKomTyp.KomTyp kind, bool businessFirst)
        {
            ts_DataKom entry = ComEntries.Where(c => !c.IsDeleted && c.PersKTyp != null && c.PersKTyp.KTyp == kind)
                                         .OrderBy(c => c.PersKTyp.IsCommercial == businessFirst ? 0 : 1).ThenBy(c => c.Sort).FirstOrDefault();
            return entry == null ? string.Empty : entry.Eintrag;
        }

        /// <summary>Whether the person or one of the loaded parts that <see cref="Save"/> stores changed.</summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || PartsToStore().Any(p => p.IsDirty); }
        }

        /// <summary>
        /// The loaded parts that <see cref="Save"/> stores: addresses, communication entries (empty new ones are left out),
        /// personal details, confidential data, staff data, additional data (new rows without a type are left out) and bank accounts.
        /// </summary>
        private IEnumerable<ts_DataRecord> PartsToStore()
        {
            return (m_addresses ?? new List<ts_DataAddress>()).Where(a => !a.IsDeleted).Cast<ts_DataRecord>()
                .Concat((m_communication ?? new List<ts_DataKom>()).Where(c => !c.IsDeleted && !(c.IsNew && string.IsNullOrEmpty(c.Eintrag))))
                .Concat(new ts_DataRecord[] { m_details, m_internalData, m_persEmployee }.Where(p => p != null))
                .Concat((m_additionalData ?? new List<ts_DataPersZusatz>()).Where(d => !(d.IsNew && d.Typ == null)))
                .Concat(m_bankAccounts ?? new List<ts_DataBankAccount>());
        }

        /// <summary>Saves the person, then the loaded parts that changed (<see cref="PartsToStore"/>).</summary>
        public override bool Save(out string message)
        {
            if (!base.Save(out message))
                return false;
            try
            {
                // The parts of a new person take the number it was given.
                (m_addresses ?? new List<ts_DataAddress>()).ForEach(a => a.PersNr = PersNr);
                (m_communication ?? new List<ts_DataKom>()).ForEach(c => c.PersNr = PersNr);
                if (m_details != null)
                    m_details.PersNr = PersNr;
                if (m_internalData != null)
                    m_internalData.PersNr = PersNr;
                if (m_persEmployee != null)
                    m_persEmployee.PersNr = PersNr;
                (m_additionalData ?? new List<ts_DataPersZusatz>()).ForEach(d => d.PersNr = PersNr);
                (m_bankAccounts ?? new List<ts_DataBankAccount>()).ForEach(a => a.PersID = PersNr);
                foreach (ts_DataRecord part in PartsToStore())
                {
                    if (part.IsDirty && !part.Save(out message))
                        return false;
                }
            }
            catch (DbException exception)
            {
                message = exception.Message;
                return false;
            }
            return true;
        }

        /// <summary>Puts back the stored values, also of the loaded parts, which stay the ones the pages hold; new communication entries, additional data and bank accounts are dropped from their lists.</summary>
        public override void RejectChanges()
        {
            base.RejectChanges();
            (m_communication ?? new List<ts_DataKom>()).RemoveAll(c => c.IsNew);
            (m_additionalData ?? new List<ts_DataPersZusatz>()).RemoveAll(d => d.IsNew);
            (m_bankAccounts ?? new List<ts_DataBankAccount>()).RemoveAll(a => a.IsNew);
            foreach (ts_DataAddress address in m_addresses ?? new List<ts_DataAddress>())
                address.RejectChanges();
            foreach (ts_DataKom entry in m_communication ?? new List<ts_DataKom>())
                entry.RejectChanges();
            if (m_details != null)
                m_details.RejectChanges();
            if (m_internalData != null)
                m_internalData.RejectChanges();
            if (m_persEmployee != null)
                m_persEmployee.RejectChanges();
            foreach (ts_DataPersZusatz data in m_additionalData ?? new List<ts_DataPersZusatz>())
                data.RejectChanges();
            foreach (ts_DataBankAccount account in m_bankAccounts ?? new List<ts_DataBankAccount>())
                account.RejectChanges();
            m_primaryAddress = null;
        }

        /// <summary>Deletes the person with its addresses, communication entries and details; DeleteFailedException when the database refuses.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            bool deleted;
            try
            {
                foreach (string table in new[] { "Address", "Kom", "PersDetails", "PersZusatz", "PersonInternalData", "PersonalGruppe", "PersNotiz" })
                    Connection.ExecuteNonQuery("DELETE FROM " + table + " WHERE PersNr = @p0", PersNr);
                Connection.ExecuteNonQuery("DELETE FROM PersAgentur WHERE PersNr = @p0 OR ChildPersNr = @p0", PersNr);
                deleted = base.Delete();
            }
            catch (System.Data.Common.DbException exception)
            {
                throw new DeleteFailedException(exception.Message, exception);
            }
            IsDeleted = deleted;
            return deleted;
        }
    }
}
