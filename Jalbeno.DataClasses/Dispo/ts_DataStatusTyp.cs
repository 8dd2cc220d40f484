using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table StatusTyp: a kind of availability of persons (leave, illness, ...), with its color and the time account it books on.</summary>
    public class ts_DataStatusTyp : ts_DataRecord, Interfaces.IAbsentStatus
    {
        private static readonly string[] s_columns = { "Name", "StatusArt", "Sort", "IsAbsent", "BackColor", "ZeitKtoNr", "CancelOverlappingCast", "CancelOverlappingCastCreditable", "StatusCode" };
        internal static readonly string SelectSql = Select("StatusTyp", "StatusID", s_columns);

        internal ts_DataStatusTyp(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataStatusTyp(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "StatusTyp"; } }

        protected override string KeyColumn { get { return "StatusID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int StatusID
        {
            get { return Key; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public eStatusArt StatusArt
        {
            get { return Get<eStatusArt>("StatusArt"); }
            set { Set("StatusArt", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        /// <summary>Whether the person is absent (checked against casts and other absences).</summary>
        public bool IsAbsent
        {
            get { return Get<bool>("IsAbsent"); }
            set { Set("IsAbsent", value); }
        }

        /// <summary>The short code plans show for absences of the kind.</summary>
        public string StatusCode
        {
            get { return Get<string>("StatusCode"); }
            set { Set("StatusCode", value); }
        }

        internal int BackColorArgb
        {
            get { return Get<int>("BackColor"); }
            set { Set("BackColor", value); }
        }

        internal int? ZeitKtoNr
        {
            get { return Get<int?>("ZeitKtoNr"); }
            set { Set("ZeitKtoNr", value); }
        }

        internal bool CancelOverlappingCast
        {
            get { return Get<bool>("CancelOverlappingCast"); }
            set { Set("CancelOverlappingCast", value); }
        }

        internal bool CancelOverlappingCastCreditable
        {
            get { return Get<bool>("CancelOverlappingCastCreditable"); }
            set { Set("CancelOverlappingCastCreditable", value); }
        }

        private TimeAccount m_timeAccount;

        /// <summary>The color of absences of the kind (none: empty).</summary>
        public Color BackColor
        {
            get { return BackColorArgb == 0 ? Color.Empty : Color.FromArgb(BackColorArgb); }
        }

        /// <summary>The time account absences of the kind book on; null for none.</summary>
        public TimeAccount TimeAccount
        {
            get
            {
                if (ZeitKtoNr == null)
                    return null;
                return m_timeAccount ?? (m_timeAccount = Connection.Load(ts_DataZeitkonten.SelectSql + " WHERE t.ZeitKtoNr = @p0", r => new TimeAccount(Connection, r), ZeitKtoNr.Value).FirstOrDefault());
            }
        }

        ts_DataZeitkonten Interfaces.IAbsentStatus.TimeAccount
        {
            get { return TimeAccount; }
        }

        /// <summary>What an absence of the kind does to the casts it overlaps.</summary>
        public PersStatusTypSettings PersStatusTypSettings
        {
            get { return new PersStatusTypSettings(CancelOverlappingCast, CancelOverlappingCastCreditable); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
