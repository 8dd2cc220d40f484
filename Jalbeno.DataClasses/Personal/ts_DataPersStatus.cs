using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersStatus: an absence (or availability) of a person: its kind, its days (with times, or whole days), its plan state and its day count.</summary>
    public partial class ts_DataPersStatus : ts_DataRecord
    {
        private static readonly string[] s_columns = { "PersNr", "StatusID", "VonDatum", "VonZeit", "BisDatum", "BisZeit", "StatusStatus", "Days", "HasManualDayCount", "DateOfRequest", "Notizen", "IsCanceled", "IsPublic" };
        internal static readonly string SelectSql = Select("PersStatus", "PersStatusID", s_columns);

        internal ts_DataPersStatus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersStatus"; } }

        protected override string KeyColumn { get { return "PersStatusID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        internal int? StatusID
        {
            get { return Get<int?>("StatusID"); }
            set { Set("StatusID", value); }
        }

        private ts_DataStatusTyp m_statusTyp;

        public int PersStatusID
        {
            get { return Value; }
        }

        /// <summary>The kind of the status (column StatusID; 0 for none).</summary>
        public int StatusTypID
        {
            get { return StatusID ?? 0; }
        }

        /// <summary>The first day.</summary>
        public DateTime VonDatum
        {
            get { return Get<DateTime>("VonDatum"); }
            set { Set("VonDatum", value); }
        }

        /// <summary>The start time on the first day; none: from the start of the day.</summary>
        public DateTime? VonZeit
        {
            get { return Get<DateTime?>("VonZeit"); }
            set { Set("VonZeit", value); }
        }

        /// <summary>The last day.</summary>
        public DateTime BisDatum
        {
            get { return Get<DateTime>("BisDatum"); }
            set { Set("BisDatum", value); }
        }

        /// <summary>The end time on the last day; none: to the end of the day.</summary>
        public DateTime? BisZeit
        {
            get { return Get<DateTime?>("BisZeit"); }
            set { Set("BisZeit", value); }
        }

        public eStatusStatus StatusStatus
        {
            get { return Get<eStatusStatus>("StatusStatus"); }
            set { Set("StatusStatus", value); }
        }

        internal double DaysValue
        {
            get { return Get<double>("Days"); }
            set { Set("Days", value); }
        }

        /// <summary>Whether the day count was entered by hand.</summary>
        public bool HasManualDayCount
        {
            get { return Get<bool>("HasManualDayCount"); }
            set { Set("HasManualDayCount", value); }
        }

        public DateTime? DateOfRequest
        {
            get { return Get<DateTime?>("DateOfRequest"); }
            set { Set("DateOfRequest", value); }
        }

        public string Notizen
        {
            get { return Get<string>("Notizen"); }
            set { Set("Notizen", value); }
        }

        /// <summary>The note (column Notizen).</summary>
        public string Bemerkung
        {
            get { return Notizen; }
        }

        public bool IsCanceled
        {
            get { return Get<bool>("IsCanceled"); }
            set { Set("IsCanceled", value); }
        }

        /// <summary>Whether others than the owners of the person may see it.</summary>
        public bool IsPublic
        {
            get { return Get<bool>("IsPublic"); }
            set { Set("IsPublic", value); }
        }
    }
}
