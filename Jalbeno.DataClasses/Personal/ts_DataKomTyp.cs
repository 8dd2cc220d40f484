using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table KomTyp: a type of communication entries (a phone line, a web site, ...) of a kind KTyp; IsCommercial marks business entries.</summary>
    public class ts_DataKomTyp : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.KomTypID, t.Name, t.KTyp, t.IsCommercial, t.LastModified, t.UserModified FROM KomTyp t";

        internal ts_DataKomTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            KomTypID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            KTyp = Field<KomTyp>(record, 2);
            IsCommercial = Field<bool>(record, 3);
        }

        public override int Value
        {
            get { return KomTypID; }
        }

        internal int KomTypID { get; private set; }

        internal string Name { get; private set; }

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
            /// <summary>An e-mail address.</summary>
            EMail = 3,
            Email = EMail
        }
    }
}
