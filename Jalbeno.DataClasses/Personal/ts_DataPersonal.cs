using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Personal: a person (or company) of the contacts; addresses, communication entries and salutation load on first use or with PersonFilter.PreLoad.</summary>
    [DataClass("Persons")]
    public partial class ts_DataPersonal : ts_DataClass, IFormattable
    {
        internal const string SelectSql = "SELECT t.PersNr, t.Vorname, t.Nachname, t.Suchname, t.Titel, t.VornKurz, t.GeschlechtMW, t.Biography, t.BiographyEnglish, t.ContactCategoryId, t.IsInactive, t.IsCompany, t.AnredeID, t.MatchCode, t.PersonnelNo, t.LastModified, t.UserModified FROM Personal t";

        internal ts_DataPersonal(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersNr = Field<int>(record, 0);
            Vorname = Field<string>(record, 1);
            Nachname = Field<string>(record, 2);
            Suchname = Field<string>(record, 3);
            Titel = Field<string>(record, 4);
            VornKurz = Field<string>(record, 5);
            GeschlechtMW = Field<string>(record, 6);
            Biography = Field<string>(record, 7);
            BiographyEnglish = Field<string>(record, 8);
            ContactCategoryId = Field<int?>(record, 9);
            IsInactive = Field<bool>(record, 10);
            IsCompany = Field<bool>(record, 11);
            AnredeID = Field<int?>(record, 12);
            MatchCode = Field<string>(record, 13);
            PersonnelNo = Field<string>(record, 14);
        }

        public override int Value
        {
            get { return PersNr; }
        }

        [Berichtsausgabe("Person no.")]
        public int PersNr { get; private set; }

        [Berichtsausgabe("First name")]
        public string Vorname { get; private set; }

        [Berichtsausgabe("Last name")]
        public string Nachname { get; private set; }

        public string Suchname { get; private set; }

        [Berichtsausgabe("Title")]
        public string Titel { get; private set; }

        public string VornKurz { get; private set; }

        /// <summary>The short code by which the person is found, e.g. when typed into a plan.</summary>
        public string MatchCode { get; private set; }

        /// <summary>"M" or "W".</summary>
        public string GeschlechtMW { get; private set; }

        public string Biography { get; private set; }

        public string BiographyEnglish { get; private set; }

        [Berichtsausgabe("Contact category no.")]
        [TableRelation(typeof(ts_DataContactCategory), "Contact category no.", "Contact category no.")]
        public int? ContactCategoryId { get; private set; }

        public bool IsInactive { get; private set; }

        internal bool IsCompany { get; private set; }

        internal int? AnredeID { get; private set; }

        private List<ts_DataAddress> m_addresses;
        private List<ts_DataKom> m_communication;

        [Berichtsausgabe("Name")]
        public string Fullname
        {
            get { return (Vorname + " " + Nachname).Trim(); }
        }

        public ts_DataAnrede DataAnrede
        {
            get { return AnredeID == null ? null : Connection.Load(ts_DataAnrede.SelectSql + " WHERE t.AnredeID = @p0", record => new ts_DataAnrede(Connection, record), AnredeID.Value).FirstOrDefault(); }
        }

        /// <summary>The name: "R" gives "Nachname, Vorname", any other format the full name.</summary>
        public string ToString(string format)
        {
            if (format == "R")
            {
                return string.IsNullOrEmpty(Vorname) ? Nachname : Nachname + ", " + Vorname;
            }
            return Fullname;
        }

        /// <summary>The number of the person in the staff records.</summary>
        public string PersonnelNo { get; private set; }

        /// <summary>The name as <see cref="ToString(string)"/> gives it.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString(format);
        }

        /// <summary>The personal details; null when the person has none.</summary>
        public ts_DataPersDetails PersDetails
        {
            get { return Connection.Load(ts_DataPersDetails.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersDetails(Connection, record), PersNr).FirstOrDefault(); }
        }

        /// <summary>The bank accounts, the main one first.</summary>
        public List<ts_DataBankAccount> BankAccounts
        {
            get { return Connection.Load(ts_DataBankAccount.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataBankAccount(Connection, record), PersNr); }
        }

        /// <summary>The street of the main address (empty without address); PLZ, Ort, Land and Co likewise.</summary>
        public string Str
        {
            get { return MainAddress == null ? string.Empty : MainAddress.Str; }
        }

        public string PLZ
        {
            get { return MainAddress == null ? string.Empty : MainAddress.Plz; }
        }

        public string Ort
        {
            get { return MainAddress == null ? string.Empty : MainAddress.Ort; }
        }

        public string Land
        {
            get { return MainAddress == null ? string.Empty : MainAddress.Land; }
        }

        public string Co
        {
            get { return MainAddress == null ? string.Empty : MainAddress.Co; }
        }

        private ts_DataAddress MainAddress
        {
            get { return Adressen.FirstOrDefault(); }
        }

        /// <summary>The first e-mail address (a business one before a private one); empty when there is none.</summary>
        public string Mail
        {
            get
            {
                ts_DataKom entry = ComEntries.Where(c => c.CommunicationEntryType != null && c.CommunicationEntryType.KTyp == ts_DataKomTyp.KomTyp.EMail)
                                             .OrderBy(c => c.CommunicationEntryType.IsCommercial ? 0 : 1).FirstOrDefault();
                return entry == null ? string.Empty : entry.Eintrag;
            }
        }

        public override string ToString()
        {
            return ToString(null);
        }

        /// <summary>The addresses, the main one first.</summary>
        public List<ts_DataAddress> Adressen
        {
            get
            {
                return m_addresses ?? (m_addresses = Connection.Load(ts_DataAddress.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataAddress(Connection, record), PersNr));
            }
            internal set { m_addresses = value; }
        }

        /// <summary>The main address in one line: street, postcode and place, country (empty without address).</summary>
        public string Adresse
        {
            get
            {
                ts_DataAddress address = Adressen.FirstOrDefault();
                return address == null ? string.Empty
                    : string.Join(", ", new[] { address.Str, (address.Plz + " " + address.Ort).Trim(), address.Land }.Where(p => !string.IsNullOrEmpty(p)));
            }
        }

        /// <summary>The additional data of the person (with the names of their types).</summary>
        public List<ts_DataPersZusatz> ZusatzDaten
        {
            get { return Connection.Load(ts_DataPersZusatz.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersZusatz(Connection, record), PersNr); }
        }

        /// <summary>The cost centre the person books on by default; null when none is set.</summary>
        public Budget.ts_DataCostCenter DefaultCostCenter
        {
            get
            {
                object id = Connection.ExecuteScalar("SELECT DefaultCostCenterId FROM Personal WHERE PersNr = @p0", PersNr);
                return id == null ? null : Global.ts_evt.BasicCache.GetData_C<Budget.ts_DataCostCenter_C>(Global.ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == Convert.ToInt32(id));
            }
        }

        /// <summary>The communication entries.</summary>
        public List<ts_DataKom> ComEntries
        {
            get
            {
                return m_communication ?? (m_communication = Connection.Load(ts_DataKom.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataKom(Connection, record), PersNr));
            }
            internal set { m_communication = value; }
        }
    }
}
