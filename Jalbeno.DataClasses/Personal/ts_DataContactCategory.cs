using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContactCategory: a category of contacts; IsMain marks the main categories.</summary>
    [DataClass("Contact categories")]
    public partial class ts_DataContactCategory : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContactCategoryID, t.ContactCategoryName, t.IsMain, t.Adressart, t.Name, t.Sort, t.LastModified, t.UserModified FROM ContactCategory t";

        internal ts_DataContactCategory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContactCategoryID = Field<int>(record, 0);
            ContactCategoryName = Field<string>(record, 1);
            IsMain = Field<bool>(record, 2);
            Adressart = Field<ts_Adressart>(record, 3);
            m_name = Field<string>(record, 4);
            Sort = Field<int>(record, 5);
        }

        private readonly string m_name;

        /// <summary>The kind of contacts of the category.</summary>
        public ts_Adressart Adressart { get; private set; }

        /// <summary>The name of the kind of contacts.</summary>
        public string AdressartBez
        {
            get { return Adressart.ToString(); }
        }

        /// <summary>The short name (the long name when there is none).</summary>
        public string Name
        {
            get { return string.IsNullOrEmpty(m_name) ? ContactCategoryName : m_name; }
        }

        /// <summary>The place of the category in lists.</summary>
        public int Sort { get; private set; }

        /// <summary>Companies are the contacts of kinds from Firma on.</summary>
        public CompanyPerson CompanyOrPerson
        {
            get { return Adressart >= ts_Adressart.Firma ? CompanyPerson.Company : CompanyPerson.Person; }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The kinds of contacts under the names part 023 compares them with.</summary>
        public static class AddressType
        {
            public const ts_Adressart Company = ts_Adressart.Firma;
        }

        public override int Value
        {
            get { return ContactCategoryID; }
        }

        [Berichtsausgabe("Contact category no.")]
        public int ContactCategoryID { get; private set; }

        [Berichtsausgabe("Contact category")]
        public string ContactCategoryName { get; private set; }

        internal bool IsMain { get; private set; }

        /// <summary>The kind of contacts a category holds (column Adressart); in a filter Alle stands for all kinds.</summary>
        public enum ts_Adressart
        {
            Alle = 0,
            Komponist = 1,
            Verlag = 2,
            Subunternehmen = 3,
            TeamLeader = 4,
            U_Mitarbeiter = 5,
            B_Lieferanten = 6,

            // The kinds of part 023: persons below 10, companies and organizations from 10 on.
            Person = 0,
            person = Person,
            Reduced = 7,
            ContractCopy_Pers = 8,
            Firma = 10,
            Agency = 11,
            Verein = 12,
            ArbeitsOrt = 13,
            Finanzamt = 14,
            Krankenkasse = 15,
            HealthInsuranceContact = Krankenkasse,
            Organization = 20,
            ReducedPublic = 21,

            // The kinds of part 030, persons too (below 10; 0 to 8 are taken, so participants take -1).
            /// <summary>Guests of a shift (hospitality), shown with a note in the duty roster.</summary>
            t_ShiftHospitality = 9,
            /// <summary>Participants: persons planned in the duty roster without a contract category of their own.</summary>
            Teilnehmer = -1
        }
    }
}
