using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table CastBonus: a bonus of a cast entry (a person in an activity), its value and note.</summary>
    public class ts_DataCastBonus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CastBonusID, t.CastId, t.ZulageID, t.BonusValue, t.Note, t.LastModified, t.UserModified FROM CastBonus t";

        private double m_savedValue;
        private string m_savedNote;
        private ts_DataBesetzungData m_cast;

        internal ts_DataCastBonus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCastBonus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CastBonusID = Field<int>(record, 0);
            CastId = Field<int>(record, 1);
            ZulageID = Field<int>(record, 2);
            m_savedValue = BonusValue = Field<double>(record, 3);
            m_savedNote = Note = Field<string>(record, 4);
        }

        public override int Value
        {
            get { return CastBonusID; }
        }

        public int CastBonusID { get; private set; }

        public int CastId { get; private set; }

        public int ZulageID { get; private set; }

        public double BonusValue { get; set; }

        public string Note { get; set; }

        /// <summary>The bonus type, as the basic data cache holds it.</summary>
        public ts_DataZulagen Bonus
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.Zulagen).FirstOrDefault(z => z.ZulageID == ZulageID); }
            set { ZulageID = value.ZulageID; }
        }

        public ts_DataBesetzungData Cast
        {
            get { return m_cast; }
            set
            {
                m_cast = value;
                CastId = value.Value;
            }
        }

        public bool IsNew
        {
            get { return CastBonusID == 0; }
        }

        public override bool Save(out string message)
        {
            message = null;
            return Save();
        }

        /// <summary>Inserts or updates the row.</summary>
        public bool Save()
        {
            Touch();
            if (IsNew)
            {
                CastBonusID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO CastBonus (CastId, ZulageID, BonusValue, Note, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT MAX(CastBonusID) FROM CastBonus",
                    CastId, ZulageID, BonusValue, Note, LastModified, UserModified.UserName));
            }
            else
            {
                Connection.ExecuteNonQuery("UPDATE CastBonus SET CastId = @p0, ZulageID = @p1, BonusValue = @p2, Note = @p3, LastModified = @p4, UserModified = @p5 WHERE CastBonusID = @p6",
                    CastId, ZulageID, BonusValue, Note, LastModified, UserModified.UserName, CastBonusID);
            }
            m_savedValue = BonusValue;
            m_savedNote = Note;
            return true;
        }

        /// <summary>Takes back the value and note to the ones last saved.</summary>
        public void RejectChanges()
        {
            BonusValue = m_savedValue;
            Note = m_savedNote;
        }

        /// <summary>Deletes the row; false when it was not stored.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM CastBonus WHERE CastBonusID = @p0", CastBonusID);
            CastBonusID = 0;
            return true;
        }
    }
}
