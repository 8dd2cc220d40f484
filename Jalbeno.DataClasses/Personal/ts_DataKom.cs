using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Kom: a communication entry (phone number, web address, ...) of a person; secret entries are not published.</summary>
    public class ts_DataKom : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.KomID, t.PersNr, t.KomTypID, t.Eintrag, t.IsSecret, t.Sort, t.LastModified, t.UserModified FROM Kom t";

        internal ts_DataKom(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            KomID = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            KomTypID = Field<int>(record, 2);
            Eintrag = Field<string>(record, 3);
            IsSecret = Field<bool>(record, 4);
            Sort = Field<int>(record, 5);
        }

        public override int Value
        {
            get { return KomID; }
        }

        internal int KomID { get; private set; }

        internal int PersNr { get; private set; }

        internal int KomTypID { get; private set; }

        public string Eintrag { get; private set; }

        public bool IsSecret { get; private set; }

        internal int Sort { get; private set; }

        /// <summary>The type of the entry.</summary>
        public ts_DataKomTyp CommunicationEntryType
        {
            get { return PersKTyp; }
        }

        /// <summary>The type of the entry.</summary>
        public ts_DataKomTyp PersKTyp
        {
            get { return Connection.Load(ts_DataKomTyp.SelectSql + " WHERE t.KomTypID = @p0", record => new ts_DataKomTyp(Connection, record), KomTypID).FirstOrDefault(); }
        }
    }
}
