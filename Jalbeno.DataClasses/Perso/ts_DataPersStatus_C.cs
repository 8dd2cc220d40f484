using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The kind of a person status.</summary>
    public enum eStatusArt
    {
        Sonstiges = 0,
        /// <summary>Leave.</summary>
        Urlaub = 1,
        /// <summary>Sickness.</summary>
        Krank = 2,
        /// <summary>Short-time work.</summary>
        Shortage = 3
    }

    /// <summary>One row of the table PersStatusTyp: a kind of person status (leave, sickness, ...) and the time account it counts for.</summary>
    public partial class ts_DataPersStatusTyp : ts_DataClass, IAbsentStatus
    {
        internal const string SelectSql = "SELECT t.StatusTypID, t.Name, t.StatusArt, t.ZeitKtoNr, t.LastModified, t.UserModified FROM PersStatusTyp t";

        internal ts_DataPersStatusTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            StatusTypID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            StatusArt = Field<eStatusArt>(record, 2);
            ZeitKtoNr = Field<int?>(record, 3);
        }

        public override int Value
        {
            get { return StatusTypID; }
        }

        public int StatusTypID { get; internal set; }

        public string Name { get; private set; }

        public eStatusArt StatusArt { get; private set; }

        public int? ZeitKtoNr { get; private set; }

        /// <summary>The account the status counts for; null when none.</summary>
        public ts_DataZeitkonten TimeAccount
        {
            get { return ZeitKtoNr == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, ZeitKtoNr.Value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>One row of the table PersStatus: a status (leave, sickness, ...) of a person from one day to another, both included.</summary>
    public partial class ts_DataPersStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PersStatusID, t.PersNr, t.StatusTypID, t.VonDatum, t.BisDatum, t.Bemerkung, t.LastModified, t.UserModified FROM PersStatus t";

        private ts_DataPersStatusTyp m_type;

        internal ts_DataPersStatus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersStatusID = Field<int>(record, 0);
            PersNr = Field<int>(record, 1);
            StatusTypID = Field<int>(record, 2);
            VonDatum = Field<DateTime>(record, 3);
            BisDatum = Field<DateTime>(record, 4);
            Bemerkung = Field<string>(record, 5);
        }

        public override int Value
        {
            get { return PersStatusID; }
        }

        public int PersStatusID { get; internal set; }

        public int PersNr { get; internal set; }

        public int StatusTypID { get; private set; }

        public DateTime VonDatum { get; internal set; }

        public DateTime BisDatum { get; internal set; }

        public string Bemerkung { get; set; }

        /// <summary>The first day.</summary>
        public DateTime Start
        {
            get { return VonDatum.Date; }
        }

        /// <summary>The last day.</summary>
        public DateTime End
        {
            get { return BisDatum.Date; }
        }

        /// <summary>The number of days, both ends included.</summary>
        public int Days
        {
            get { return (int)(End - Start).TotalDays + 1; }
        }

        public ts_DataPersStatusTyp StatusTyp
        {
            get
            {
                return m_type ?? (m_type = Connection.Load(ts_DataPersStatusTyp.SelectSql + " WHERE t.StatusTypID = @p0",
                    record => new ts_DataPersStatusTyp(Connection, record), StatusTypID).FirstOrDefault());
            }
            set
            {
                m_type = value;
                StatusTypID = value == null ? 0 : value.StatusTypID;
            }
        }
    }

    /// <summary>Selects person statuses: of the persons of the contracts, overlapping the period, of types counting for one of the time accounts.</summary>
    public partial class PersStatusFilter
    {
        public IEnumerable<ts_DataPersContract> Contracts { get; set; }

        public Zeitraum? Period { get; set; }

        public IEnumerable<ts_DataZeitkonten> TimeAccounts { get; set; }
    }

    /// <summary>The person statuses a filter selects, ordered by person and start.</summary>
    public partial class ts_DataPersStatus_C : List<ts_DataPersStatus>
    {
        public ts_DataPersStatus_C(TsDBA connection, PersStatusFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (!ApplyPersonFilter(filter, where))
                return;
            if (filter.Contracts != null)
            {
                List<int> persons = filter.Contracts.Select(c => c.PersNr).Distinct().ToList();
                if (persons.Count == 0)
                    return;
                where.AddIn("t.PersNr", persons);
            }
            if (filter.Period != null)
            {
                where.Add("t.VonDatum < {0}", ts_DataClass.DayAfter(filter.Period.Value.End));
                where.Add("t.BisDatum >= {0}", filter.Period.Value.Start.Date);
            }
            if (filter.TimeAccounts != null)
            {
                List<int> accounts = filter.TimeAccounts.Select(a => a.ZeitKtoNr).ToList();
                if (accounts.Count == 0)
                    return;
                where.AddRaw("t.StatusTypID IN (SELECT s.StatusTypID FROM PersStatusTyp s WHERE s.ZeitKtoNr IN " + where.In(accounts.Cast<object>()) + ")");
            }
            List<ts_DataPersStatus> rows = connection.Load(ts_DataPersStatus.SelectSql + where + " ORDER BY t.PersNr, t.VonDatum", record => new ts_DataPersStatus(connection, record), where.Values);
            Dictionary<int, ts_DataPersStatusTyp> types = connection.Load(ts_DataPersStatusTyp.SelectSql, record => new ts_DataPersStatusTyp(connection, record)).ToDictionary(t => t.StatusTypID);
            foreach (ts_DataPersStatus row in rows)
            {
                ts_DataPersStatusTyp type;
                if (types.TryGetValue(row.StatusTypID, out type))
                    row.StatusTyp = type;
            }
            AddRange(rows);
        }

        /// <summary>
        /// What the user may see of the statuses of persons: the disposition area with write rights
        /// allows editing any, with read rights viewing any; without it, nothing.
        /// </summary>
        public static ts_AppletBase.ApplicationPermissions GetPermission()
        {
            ts_DataUser user = ts_evt.Security == null ? null : ts_evt.Security.User;
            if (user == null)
                return ts_AppletBase.ApplicationPermissions.None;
            GroupRight right = user.UserGroups.Where(g => g.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Disposition)
                .Select(g => g.Schreiben).DefaultIfEmpty(GroupRight.None).Max();
            return right == GroupRight.ReadWrite ? ts_AppletBase.ApplicationPermissions.EditAnyTDay
                : right == GroupRight.Read ? ts_AppletBase.ApplicationPermissions.ViewAnyTDay
                : ts_AppletBase.ApplicationPermissions.None;
        }
    }
}

namespace Jalbeno.DataClasses
{
    /// <summary>Permissions of the program's modules.</summary>
    public static class ts_AppletBase
    {
        /// <summary>What a user may do with the days (statuses) of persons, in increasing order.</summary>
        public enum ApplicationPermissions
        {
            None = 0,
            ViewOwnTDay = 1,
            ViewAnyTDay = 2,
            EditAnyTDay = 3
        }
    }
}
