using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table KomTyp: a type of communication entries (a phone line, a web site, ...) of a kind KTyp; IsCommercial marks business entries.</summary>
    public class ts_DataKomTyp : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.KomTypID, t.Name, t.KTyp, t.IsCommercial, t.IsDefault, t.Sort, t.LastModified, t.UserModified FROM KomTyp t";

        internal ts_DataKomTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            KomTypID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            KTyp = Field<KomTyp>(record, 2);
            IsCommercial = Field<bool>(record, 3);
            IsDefault = Field<bool>(record, 4);
            Sort = Field<int>(record, 5);
        }

        public override int Value
        {
            get { return KomTypID; }
        }

        internal int KomTypID { get; private set; }

        public string Name { get; private set; }

        /// <summary>The number of the type.</summary>
        public int PersKTypID
        {
            get { return KomTypID; }
        }

        /// <summary>Whether each person is offered an entry of this type.</summary>
        public bool IsDefault { get; private set; }

        public int Sort { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        public KomTyp KTyp { get; private set; }

        public bool IsCommercial { get; private set; }

        /// <summary>The kinds of communication the program knows; the parts give each several names.</summary>
        public enum KomTyp
        {
            Other = 0,
            Telefon = 1,
            TELEFON = Telefon,
            Phone = Telefon,
            IST_TELEFON = Telefon,
            KT_TEL = Telefon,
            eTelefon = Telefon,
            Telephone = Telefon,
            ztel = Telefon,
            Homepage = 2,
            HomePage = Homepage,
            homepage = Homepage,
            IST_HOMEPAGE = Homepage,
            KT_HOMEPAGE = Homepage,
            INTERNET = Homepage,
            Web = Homepage,
            Webseite = Homepage,
            eHomepage = Homepage,
            EMail = 3,
            Mobilphone = 4,

            // The names part 023 gives the kinds, and the kinds it adds.
            Undefiniert = -1,
            None = Undefiniert,
            Anderer = Other,
            Sonstige = Other,
            Sonstiges = Other,
            Festnetz = Telefon,
            Telefon1 = 10,
            WEB = Homepage,
            WWW = Homepage,
            Internet = Homepage,
            Internetadresse = Homepage,
            HomepageBusiness = Homepage,
            E_Mail = EMail,
            eMail = EMail,
            Email_Business = EMail,
            Mobil = Mobilphone,
            Mobile = Mobilphone,
            Mobilfon = Mobilphone,
            Mobiltelefon1 = Mobilphone,
            Handy = Mobilphone,
            Cellular_Business = Mobilphone,
            Fax = 5,
            Telefax = Fax,
            Fax_Business = Fax,
            SMS = 6,
            Dokument = 7,
            Briefdruck = 8,
            BusinessPhone = 9,
            Telephone_Business = BusinessPhone,
            Email = EMail
        }
    }
}
