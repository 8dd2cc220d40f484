using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData
    {
        private ts_DataAuffTechAufgabe m_task;

        internal ts_DataBesetzungData(TsDBA connection) : base(connection)
        {
        }

        /// <summary>The day of the activity.</summary>
        public DateTime Datum
        {
            get { return Auff == null ? DateTime.MinValue : Auff.Datum; }
        }

        /// <summary>The task of the staff the entry fills; null when it fills a role only.</summary>
        public int? TaskId { get; private set; }

        public ts_DataAuffTechAufgabe Task
        {
            get
            {
                return m_task ?? (m_task = TaskId == null ? null : Connection.Load(ts_DataAuffTechAufgabe.SelectSql + " WHERE t.AuffTechAufgabeID = @p0",
                    record => new ts_DataAuffTechAufgabe(Connection, record), TaskId.Value).FirstOrDefault());
            }
            set
            {
                m_task = value;
                TaskId = value == null ? (int?)null : value.AuffTechAufgabeID;
            }
        }

        /// <summary>The contract the entry is worked under; null when not given.</summary>
        public int? ContractID { get; set; }

        public ts_DataPersContract Contract
        {
            get { return ContractID == null ? null : new ts_DataPersContract_C(Connection, ContractID.Value).FirstOrDefault(); }
            set { ContractID = value == null ? (int?)null : value.Value; }
        }

        /// <summary>What the entry counts for the staff member (e.g. services); null for the activity type's value.</summary>
        public double? CreditableValue { get; set; }

        public bool IsCanceled { get; set; }

        /// <summary>Locked entries are left out of the casts.</summary>
        public bool Gesperrt { get; set; }

        /// <summary>
        /// Inserts the entry with the next free number (with the times of the person's part when they are not the
        /// activity's) or updates it; false with the database's message when it refuses.
        /// </summary>
        public override bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                Touch();
                if (CastId == 0)
                {
                    CastId = Convert.ToInt32(Connection.ExecuteScalar(
                        "INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos, IsCover, TaskId, ContractID, CreditableValue, IsCanceled, Gesperrt, CastStatusID, VonZeit, BisZeit, LastModified, UserModified, " +
                        "StartOffsetMinutes, EndOffsetMinutes, AgencyPersNr) " +
                        "SELECT COALESCE(MAX(CastId), 0) + 1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17 FROM Besetzung; SELECT MAX(CastId) FROM Besetzung",
                        AuffNr, RolleId, PersNr, BesSort, IsCover, TaskId, ContractID, CreditableValue, IsCanceled, Gesperrt, CastStatusID, m_start, m_end, LastModified, UserModified.UserName,
                        StartOffsetMinutes, EndOffsetMinutes, AgencyPersNr));
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE Besetzung SET AuffNr = @p0, RolleId = @p1, PersNr = @p2, TaskId = @p3, ContractID = @p4, CreditableValue = @p5, IsCanceled = @p6, Gesperrt = @p7, LastModified = @p8, UserModified = @p9, " +
                        "StartOffsetMinutes = @p11, EndOffsetMinutes = @p12, CastStatusID = @p13, AgencyPersNr = @p14 WHERE CastId = @p10",
                        AuffNr, RolleId, PersNr, TaskId, ContractID, CreditableValue, IsCanceled, Gesperrt, LastModified, UserModified.UserName, CastId, StartOffsetMinutes, EndOffsetMinutes, CastStatusID, AgencyPersNr);
                }
                m_savedValues = GetValues();
                SaveCollectiveValues();
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                message = ex.Message;
                return false;
            }
        }
    }
}
