using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table Address: an address of a person, named (AdrName: private, office, ...); the
    /// first by Sort is the person's main address. Secret addresses are shown only to users with access to
    /// the person's secret data; locked ones (IsLocked, kept by an interface) are not edited.
    /// </summary>
    public class ts_DataAddress : ts_DataRecord, IAddress
    {
        private static readonly string[] s_columns = { "PersNr", "Str", "Plz", "Ort", "Land", "Co", "Sort", "AdrName", "IsSecret", "IsLocked" };
        internal static readonly string SelectSql = Select("Address", "AddressID", s_columns);
        private ts_DataPersonal m_parent;

        internal ts_DataAddress(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataAddress(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Address"; } }

        protected override string KeyColumn { get { return "AddressID"; } }

        protected override string[] Columns { get { return s_columns; } }

        internal int AddressID
        {
            get { return Key; }
        }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public string Str
        {
            get { return Get<string>("Str"); }
            set { Set("Str", value); }
        }

        public string Plz
        {
            get { return Get<string>("Plz"); }
            set { Set("Plz", value); }
        }

        public string Ort
        {
            get { return Get<string>("Ort"); }
            set { Set("Ort", value); }
        }

        /// <summary>The code of the country (ts_DataLand.Code) or its name as typed.</summary>
        public string Land
        {
            get { return Get<string>("Land"); }
            set { Set("Land", value); }
        }

        public string Co
        {
            get { return Get<string>("Co"); }
            set { Set("Co", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        /// <summary>The name of the address (e.g. "Private", "Office").</summary>
        public string AdrName
        {
            get { return Get<string>("AdrName"); }
            set { Set("AdrName", value); }
        }

        public bool IsSecret
        {
            get { return Get<bool>("IsSecret"); }
            set { Set("IsSecret", value); }
        }

        public bool IsLocked
        {
            get { return Get<bool>("IsLocked"); }
            set { Set("IsLocked", value); }
        }

        /// <summary>The country of <see cref="Land"/>; null when the code is no known country.</summary>
        public ts_DataLand Country
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataLand_C>(ts_BasicData.Land).FirstOrDefault(l => string.Equals(l.Code, Land, StringComparison.OrdinalIgnoreCase)); }
            set { Land = value == null ? string.Empty : value.Code; }
        }

        /// <summary>The person the address belongs to.</summary>
        public ts_DataPersonal Parent
        {
            get
            {
                return m_parent ?? (m_parent = Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(Connection, record), PersNr).FirstOrDefault());
            }
            set
            {
                m_parent = value;
                PersNr = value == null ? 0 : value.PersNr;
            }
        }

        /// <summary>The lines of the address: c/o, street, zip code and city, country (the empty ones left out).</summary>
        public string Anschrift
        {
            get
            {
                string city = (Plz + " " + Ort).Trim();
                ts_DataLand country = Country;
                string land = country != null ? country.Name : Land;
                return string.Join(Environment.NewLine, new[] { Co, Str, city, land }.Where(l => !string.IsNullOrEmpty(l)));
            }
        }

        /// <summary>The address as written on a letter: the name of the person over <see cref="Anschrift"/>.</summary>
        public string Adresse()
        {
            ts_DataPersonal person = Parent;
            string name = person == null ? string.Empty : (person.AnschriftAnrede + Environment.NewLine + ts_DataPersonal.JoinWords(person.Titel, person.Vorname, person.Nachname)).Trim();
            return string.IsNullOrEmpty(name) ? Anschrift : name + Environment.NewLine + Anschrift;
        }

        /// <summary>The address of a company as written on a letter to a person there (the relation): the person's salutation and name, the company's name, then <see cref="Anschrift"/>.</summary>
        public string Adresse(ts_DataPersAgentur relation)
        {
            ts_DataPersonal person = relation.ChildPers;
            string salutation = !string.IsNullOrEmpty(relation.AdressAnrede) ? relation.AdressAnrede : person == null ? string.Empty : person.AnschriftAnrede;
            string name = person == null ? string.Empty : ts_DataPersonal.JoinWords(person.Titel, person.Vorname, person.Nachname);
            string company = Parent == null ? string.Empty : Parent.Fullname;
            return string.Join(Environment.NewLine, new[] { salutation, name, company, Anschrift }.Where(l => !string.IsNullOrEmpty(l)));
        }

        /// <summary>The address as written on a letter (<see cref="Adresse"/>).</summary>
        public string GetAdresse
        {
            get { return Adresse(); }
        }

        /// <summary>Whether the user may see and change the secret addresses of the person.</summary>
        public bool HasPermissionForSecret()
        {
            return Parent == null || Parent.HasAccessToSecretData;
        }

        /// <summary>Makes this the person's main address: it moves before the other addresses, which are saved in their new order.</summary>
        public void SetPrimaer()
        {
            List<ts_DataAddress> siblings = Parent == null ? new List<ts_DataAddress>() : Parent.Adressen.Where(a => a != this && !a.IsDeleted).OrderBy(a => a.Sort).ToList();
            Sort = 0;
            Save();
            int sort = 1;
            foreach (ts_DataAddress address in siblings)
            {
                address.Sort = sort++;
                if (!address.IsNew && address.IsDirty)
                    address.Save();
            }
        }

        public override bool Delete()
        {
            bool deleted = base.Delete();
            IsDeleted = true;
            return deleted;
        }

        /// <summary>The name of the address's country (its code when the country is not known).</summary>
        public string LandLang
        {
            get { return Country == null ? Land : Country.Name; }
        }
    }
}
