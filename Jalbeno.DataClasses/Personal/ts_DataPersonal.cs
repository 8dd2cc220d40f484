using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table Personal: a person (or company) of the contacts. Its addresses, communication
    /// entries and other parts load on first use (or with PersonFilter.PreLoad); Save writes the person and
    /// the loaded parts that changed. The group owning the person (BesitzerGruppe) and the modules it is
    /// shown in (ShowInModul) are kept with it.
    /// </summary>
    [DataClass("Persons")]
    public partial class ts_DataPersonal : ts_DataRecord, IFormattable
    {
        private static readonly string[] s_columns =
        {
            "Vorname", "Nachname", "Suchname", "Titel", "VornKurz", "GeschlechtMW", "Biography", "BiographyEnglish", "ContactCategoryId", "IsInactive",
            "IsCompany", "AnredeID", "MatchCode", "PersonnelNo", "LoginName", "PFunktion", "IsPublic", "ShowInModul", "GruppeID", "IsLocked", "PrimFirma",
            "AnschriftAnrede", "Ansprache"
        };

        internal static readonly string SelectSql = Select("Personal", "PersNr", s_columns);

        private List<ts_DataAddress> m_addresses;
        private List<ts_DataKom> m_communication;

        internal ts_DataPersonal(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersonal(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Personal"; } }

        protected override string KeyColumn { get { return "PersNr"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>The person with the number (none: null).</summary>
        internal static ts_DataPersonal Load(TsDBA connection, int persNr)
        {
            return connection.Load(SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(connection, record), persNr).FirstOrDefault();
        }

        [Berichtsausgabe("Person no.")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataPersonal_PersNr", ResourceType = typeof(Properties.Resources))]
        public int PersNr
        {
            get { return Key; }
        }

        [Berichtsausgabe("First name")]
        public string Vorname
        {
            get { return Get<string>("Vorname"); }
            set { Set("Vorname", value); }
        }

        [Berichtsausgabe("Last name")]
        public string Nachname
        {
            get { return Get<string>("Nachname"); }
            set { Set("Nachname", value); }
        }

        public string Suchname
        {
            get { return Get<string>("Suchname"); }
            set { Set("Suchname", value); }
        }

        [Berichtsausgabe("Title")]
        public string Titel
        {
            get { return Get<string>("Titel"); }
            set { Set("Titel", value); }
        }

        public string VornKurz
        {
            get { return Get<string>("VornKurz"); }
            set { Set("VornKurz", value); }
        }

        /// <summary>The short code by which the person is found, e.g. when typed into a plan.</summary>
        public string MatchCode
        {
            get { return Get<string>("MatchCode"); }
            set { Set("MatchCode", value); }
        }

        /// <summary>"M" or "W".</summary>
        public string GeschlechtMW
        {
            get { return Get<string>("GeschlechtMW"); }
            set { Set("GeschlechtMW", value); }
        }

        /// <summary>The gender as the imports give it: -1 male ("M"), 0 female ("W"), 1 unknown.</summary>
        public int GeschlechtId
        {
            get { return GeschlechtMW == "M" ? -1 : GeschlechtMW == "W" ? 0 : 1; }
            set { GeschlechtMW = value == -1 ? "M" : value == 0 ? "W" : null; }
        }

        public string Biography
        {
            get { return Get<string>("Biography"); }
            set { Set("Biography", value); }
        }

        public string BiographyEnglish
        {
            get { return Get<string>("BiographyEnglish"); }
            set { Set("BiographyEnglish", value); }
        }

        [Berichtsausgabe("Contact category no.")]
        [TableRelation(typeof(ts_DataContactCategory), "Contact category no.", "Contact category no.")]
        public int? ContactCategoryId
        {
            get { return Get<int?>("ContactCategoryId"); }
            set { Set("ContactCategoryId", value); }
        }

        /// <summary>The category of the contact; setting it also records whether the contact is a company.</summary>
        public ts_DataContactCategory ContactCategory
        {
            get { return ContactCategoryId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.ContactCategory).FirstOrDefault(c => c.ContactCategoryID == ContactCategoryId.Value); }
            set
            {
                ContactCategoryId = value == null ? (int?)null : value.ContactCategoryID;
                IsCompany = value != null && value.CompanyOrPerson == ts_DataContactCategory.CompanyPerson.Company;
            }
        }

        public bool IsInactive
        {
            get { return Get<bool>("IsInactive"); }
            set { Set("IsInactive", value); }
        }

        internal bool IsCompany
        {
            get { return Get<bool>("IsCompany"); }
            set { Set("IsCompany", value); }
        }

        internal int? AnredeID
        {
            get { return Get<int?>("AnredeID"); }
            set { Set("AnredeID", value); }
        }

        /// <summary>The salutation (from the cached salutations).</summary>
        public ts_DataAnrede DataAnrede
        {
            get { return AnredeID == null ? null : ts_evt.BasicCache.GetData_C<ts_DataAnrede_C>(ts_BasicData.Anrede).FirstOrDefault(a => a.AnredeID == AnredeID.Value); }
            set { AnredeID = value == null ? (int?)null : value.AnredeID; }
        }

        /// <summary>The number of the person in the staff records.</summary>
        public string PersonnelNo
        {
            get { return Get<string>("PersonnelNo"); }
            set { Set("PersonnelNo", value); }
        }

        /// <summary>The login of the user this person is.</summary>
        public string LoginName
        {
            get { return Get<string>("LoginName"); }
            set { Set("LoginName", value); }
        }

        /// <summary>The function (job) of the person.</summary>
        public string PFunktion
        {
            get { return Get<string>("PFunktion"); }
            set { Set("PFunktion", value); }
        }

        /// <summary>Whether the contact is released to all groups.</summary>
        public bool IsPublic
        {
            get { return Get<bool>("IsPublic"); }
            set { Set("IsPublic", value); }
        }

        /// <summary>The modules (flags) the contact is shown in.</summary>
        public ts_Module ShowInModul
        {
            get { return Get<ts_Module>("ShowInModul"); }
            set { Set("ShowInModul", value); }
        }

        public int? BesitzerGruppeId
        {
            get { return Get<int?>("GruppeID"); }
            set { Set("GruppeID", value); }
        }

        /// <summary>The group owning the contact (from the cached groups).</summary>
        public ts_DataGroup BesitzerGruppe
        {
            get { return BesitzerGruppeId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == BesitzerGruppeId.Value); }
            set { BesitzerGruppeId = value == null ? (int?)null : value.GruppeID; }
        }

        /// <summary>Whether the contact is kept by an interface and not edited here.</summary>
        public bool IsLocked
        {
            get { return Get<bool>("IsLocked"); }
            set { Set("IsLocked", value); }
        }

        /// <summary>Which address is the main one: -1 the private one, -2 the one of the company, 0 chosen automatically.</summary>
        public int PrimFirma
        {
            get { return Get<int>("PrimFirma"); }
            set { Set("PrimFirma", value); }
        }

        /// <summary>The salutation of the address ("Herrn"); the one of <see cref="DataAnrede"/> when none is set.</summary>
        public string AnschriftAnrede
        {
            get
            {
                string own = Get<string>("AnschriftAnrede");
                return !string.IsNullOrEmpty(own) || DataAnrede == null ? own : DataAnrede.AnschriftAnrede;
            }
            set { Set("AnschriftAnrede", value); }
        }

        /// <summary>The opening of a letter ("Sehr geehrter Herr Dr. Meier"); made from the salutation when none is set.</summary>
        public string Ansprache
        {
            get
            {
                string own = Get<string>("Ansprache");
                return !string.IsNullOrEmpty(own) || DataAnrede == null ? own : JoinWords(DataAnrede.BriefAnrede, Titel, Nachname);
            }
            set { Set("Ansprache", value); }
        }

        [Berichtsausgabe("Name")]
        public string Fullname
        {
            get { return (Vorname + " " + Nachname).Trim(); }
        }

        /// <summary>The addresses, the main one first.</summary>
        public List<ts_DataAddress> Adressen
        {
            get
            {
                return m_addresses ?? (m_addresses = IsNew ? new List<ts_DataAddress>() : Connection.Load(ts_DataAddress.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataAddress(Connection, record), PersNr));
            }
            internal set { m_addresses = value; }
        }

        /// <summary>The communication entries; set null, they load again on next use.</summary>
        public List<ts_DataKom> ComEntries
        {
            get
            {
                return m_communication ?? (m_communication = IsNew ? new List<ts_DataKom>() : Connection.Load(ts_DataKom.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataKom(Connection, record), PersNr));
            }
            set { m_communication = value; }
        }

        /// <summary>The name: "R" gives "Nachname, Vorname", "C" the name with the category, any other format the full name.</summary>
        public string ToString(string format)
        {
            if (format == "R")
            {
                return string.IsNullOrEmpty(Vorname) ? Nachname : Nachname + ", " + Vorname;
            }
            if (format == "C")
            {
                return ContactCategory == null ? ToString("R") : ToString("R") + " (" + ContactCategory.Name + ")";
            }
            if (format == "T")
            {
                return JoinWords(Titel, Vorname, Nachname);
            }
            return Fullname;
        }

        /// <summary>The name as <see cref="ToString(string)"/> gives it.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString(format);
        }

        public override string ToString()
        {
            return ToString(null);
        }

        /// <summary>The words that are not empty, joined by spaces.</summary>
        internal static string JoinWords(params string[] words)
        {
            return string.Join(" ", words.Where(w => !string.IsNullOrEmpty(w)));
        }
    }
}
