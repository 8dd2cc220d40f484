using System;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataPersStatus
    {
        /// <summary>How sure a status is: planned and confirmed, or only rumoured (bush).</summary>
        public enum eStatusStatus
        {
            Confirmed = 0,
            StatusBush = 1
        }

        private ts_DataPersonal m_person;
        private eStatusStatus? m_statusStatus;

        /// <summary>From the start to the end of the status (the end is the day after the last day).</summary>
        public Zeitraum Period
        {
            get { return new Zeitraum(VonDatum, BisDatum); }
            set
            {
                VonDatum = value.Start;
                BisDatum = value.End;
            }
        }

        public ts_DataPersonal Person
        {
            get { return m_person ?? (m_person = Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(Connection, record), PersNr).FirstOrDefault()); }
            set
            {
                m_person = value;
                PersNr = value.PersNr;
            }
        }

        /// <summary>The person's search name.</summary>
        public string Suchname
        {
            get { return Person == null ? string.Empty : Person.Suchname; }
        }

        /// <summary>The name of the status's type.</summary>
        public string StatusBez
        {
            get { return StatusTyp == null ? string.Empty : StatusTyp.Name; }
        }

        /// <summary>The days of the status as shown ("01.03.2036 - 05.03.2036").</summary>
        public string DisplayPeriod
        {
            get { return VonDatum.ToString("d") + " - " + BisDatum.ToString("d"); }
        }

        /// <summary>Whether the status is confirmed (PersStatus.StatusStatus, read on first use).</summary>
        public eStatusStatus StatusStatus
        {
            get
            {
                if (m_statusStatus == null)
                {
                    object value = PersStatusID == 0 ? null : Connection.ExecuteScalar("SELECT StatusStatus FROM PersStatus WHERE PersStatusID = @p0", PersStatusID);
                    m_statusStatus = value == null || value == DBNull.Value ? eStatusStatus.Confirmed : (eStatusStatus)Convert.ToInt32(value);
                }
                return m_statusStatus.Value;
            }
            set { m_statusStatus = value; }
        }

        public override bool Save(out string message)
        {
            message = null;
            return Save();
        }

        /// <summary>Inserts a new status or updates this one.</summary>
        public bool Save()
        {
            Touch();
            if (PersStatusID == 0)
                PersStatusID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO PersStatus (PersNr, StatusTypID, VonDatum, BisDatum, Bemerkung, StatusStatus, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7); SELECT MAX(PersStatusID) FROM PersStatus",
                    PersNr, StatusTypID, VonDatum, BisDatum, Bemerkung, (int)StatusStatus, LastModified, UserModified.UserName));
            else
                Connection.ExecuteNonQuery("UPDATE PersStatus SET PersNr = @p0, StatusTypID = @p1, VonDatum = @p2, BisDatum = @p3, Bemerkung = @p4, StatusStatus = @p5, LastModified = @p6, UserModified = @p7 WHERE PersStatusID = @p8",
                    PersNr, StatusTypID, VonDatum, BisDatum, Bemerkung, (int)StatusStatus, LastModified, UserModified.UserName, PersStatusID);
            return true;
        }

        /// <summary>Deletes the status; false when it was not stored.</summary>
        public override bool Delete()
        {
            if (PersStatusID == 0)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM PersStatus WHERE PersStatusID = @p0", PersStatusID);
            PersStatusID = 0;
            return true;
        }

        public override string ToString()
        {
            return StatusBez + " " + DisplayPeriod;
        }
    }
}
