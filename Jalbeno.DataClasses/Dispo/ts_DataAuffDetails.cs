/*
 * Maps one row of AuffDetails, whose key is the activity number given from outside rather than
 * generated. A row comes either from the record constructor, which marks it as stored, or from the
 * connection constructor as a new row that still needs its AuffNr. Save first reads the row as it
 * now is in the database. It then updates through the base class when the row is stored, or
 * inserts it with its own key when it is not. Finally it compares each history field with that
 * database copy and adds a field change for every difference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Dispo.Ticketing;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table AuffDetails: the sale and publishing details of an activity and its budget values
    /// (expected and actual income, visitors, a special seating plan, a note). A change of the actual income is
    /// kept in the field history (table AuffDetailsHistory) when the row is saved.
    /// </summary>
    public class ts_DataAuffDetails : ts_DataEditable
    {
        /// <summary>
        /// The order of these columns fixes the record indices the constructor reads (0 to 18), the
        /// order of GetValues and the parameter numbers of the insert; all four must stay in step.
        /// </summary>
        private static readonly string[] s_columns = { "AuffNr", "IsBookable", "IsPublished", "PublicChangeNote", "ExterneSpielplanID", "PublishVK", "PublishWeb", "StartVK", "StartWeb", "VKStatusID",
                                                       "IncomeActual", "IncomeActualIsTemporary", "IncomeMax", "IncomeWorstCase", "IncomeBestCase", "VisitorsQuota", "VisitorsActual", "BudgetNote", "SpecialSeatingPlanId" };
        internal static readonly string SelectSql = "SELECT t." + string.Join(", t.", s_columns) + ", t.LastModified, t.UserModified FROM AuffDetails t";

        /// <summary>The fields whose changes are kept in the history.</summary>
        private static readonly string[] s_historyFields = { "IncomeActual" };

        /// <summary>
        /// True once the row exists in the database, whether it was loaded or inserted; it decides
        /// between update and insert in Save, what Key returns and whether history is loaded.
        /// </summary>
        private bool m_stored;

        /// <summary>
        /// Leaves m_stored false, so Save inserts; AuffNr must be set first, as it becomes the
        /// row's key.
        /// </summary>
        internal ts_DataAuffDetails(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataAuffDetails(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AuffNr = Field<int>(record, 0);
            IsBookable = Field<bool>(record, 1);
            IsPublished = Field<bool>(record, 2);
            PublicChangeNote = Field<string>(record, 3);
            ExterneSpielplanID = Field<int?>(record, 4);
            PublishVK = Field<bool>(record, 5);
            PublishWeb = Field<bool>(record, 6);
            StartVK = Field<DateTime?>(record, 7);
            StartWeb = Field<DateTime?>(record, 8);
            VKStatusID = Field<int?>(record, 9);
            IncomeActual = Field<double?>(record, 10);
            IncomeActualIsTemporary = Field<bool>(record, 11);
            IncomeMax = Field<double?>(record, 12);
            IncomeWorstCase = Field<double?>(record, 13);
            IncomeBestCase = Field<double?>(record, 14);
            VisitorsQuota = Field<int?>(record, 15);
            VisitorsActual = Field<int?>(record, 16);
            BudgetNote = Field<string>(record, 17);
            SpecialSeatingPlanId = Field<int?>(record, 18);
            // A loaded row already exists, so a later Save updates it instead of inserting.
            m_stored = true;
            MarkSaved();
        }

        protected override string Table { get { return "AuffDetails"; } }

        protected override string KeyColumn { get { return "AuffNr"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>The activity's number; the row is new until it was stored (its key is given, not generated).</summary>
        protected override int Key
        {
            get { return m_stored ? AuffNr : 0; }
            // Assignments are dropped, so the key always follows AuffNr and m_stored.
            set { }
        }

        protected override object[] GetValues()
        {
            return new object[] { AuffNr, IsBookable, IsPublished, PublicChangeNote, ExterneSpielplanID, PublishVK, PublishWeb, StartVK, StartWeb, VKStatusID,
                                  IncomeActual, IncomeActualIsTemporary, IncomeMax, IncomeWorstCase, IncomeBestCase, VisitorsQuota, VisitorsActual, BudgetNote, SpecialSeatingPlanId };
        }

        public override int Value
        {
            get { return AuffNr; }
        }

        internal int AuffNr { get; set; }

        public bool IsBookable { get; private set; }

        public bool IsPublished { get; private set; }

        public string PublicChangeNote { get; private set; }

        /// <summary>The number of the activity in an external schedule.</summary>
        public int? ExterneSpielplanID { get; private set; }

        internal bool PublishVK { get; private set; }

        internal bool PublishWeb { get; private set; }

        internal DateTime? StartVK { get; private set; }

        public DateTime? StartWeb { get; private set; }

        public int? VKStatusID { get; private set; }

        /// <summary>The sale state.</summary>
        public ts_DataVKStatus VKStatus
        {
            // Loads the status collection on each read and picks the matching number; null when no
            // id is set or no status has it.
            get { return VKStatusID == null ? null : new ts_DataVKStatus_C(Connection, false).FirstOrDefault(s => s.VkStatusNr == VKStatusID.Value); }
            set { VKStatusID = value == null ? (int?)null : value.VkStatusNr; }
        }

        public double? IncomeActual { get; set; }

        /// <summary>Whether the actual income is still provisional.</summary>
        public bool IncomeActualIsTemporary { get; set; }

        /// <summary>The most income of the performance (before the price category's).</summary>
        public double? IncomeMax { get; set; }

        public double? IncomeWorstCase { get; set; }

        public double? IncomeBestCase { get; set; }

        /// <summary>The seats held for subscriptions.</summary>
        public int? VisitorsQuota { get; set; }

        /// <summary>The seats sold.</summary>
        public int? VisitorsActual { get; set; }

        public string BudgetNote { get; set; }

        public int? SpecialSeatingPlanId { get; set; }

        /// <summary>The seating plan of this performance instead of the stage's.</summary>
        public ts_DataSeatingPlan SpecialSeatingPlan
        {
            // Loads the plans on each read; null when no id is set or no plan matches.
            get { return SpecialSeatingPlanId == null ? null : new ts_DataSeatingPlan_C(Connection, false).FirstOrDefault(p => p.SeatingPlanId == SpecialSeatingPlanId.Value); }
            set { SpecialSeatingPlanId = value == null ? (int?)null : value.SeatingPlanId; }
        }

        /// <summary>The changes of the kept fields, oldest first.</summary>
        public IList<ts_DataFieldChange> FieldChangeHistory
        {
            // A row that was never stored has no history, so an empty list is returned without a
            // query.
            get { return m_stored ? ts_DataFieldChange.Load(Connection, AuffNr) : new List<ts_DataFieldChange>(); }
        }

        public override bool Save(out string message)
        {
            // The database copy, not the values this object was loaded with, is the baseline for
            // the history. For a new row it is null: if IncomeActual was stored as 1200 and is now
            // 1350, an entry with "1350" is added; a new row whose IncomeActual is null adds none,
            // since both sides are null.
            ts_DataAuffDetails stored = m_stored ? Connection.Load(SelectSql + " WHERE t.AuffNr = @p0", record => new ts_DataAuffDetails(Connection, record), AuffNr).FirstOrDefault() : null;
            if (m_stored)
            {
                // When the update fails, the method returns before any history is written.
                if (!base.Save(out message))
                    return false;
            }
            else
            {
                // The key is the activity's: the row is inserted with it.
                message = string.Empty;
                try
                {
                    Touch();
                    // Parameters @p0 to @p18 take the 19 columns in order, then @p19 takes
                    // LastModified and @p20 the user name, matching the concatenated value array.
                    Connection.ExecuteNonQuery("INSERT INTO AuffDetails (" + string.Join(", ", s_columns) + ", LastModified, UserModified) VALUES ("
                                               + string.Join(", ", s_columns.Select((c, i) => "@p" + i)) + ", @p" + s_columns.Length + ", @p" + (s_columns.Length + 1) + ")",
                                               GetValues().Concat(new object[] { LastModified, UserModified.UserName }).ToArray());
                    // Later saves of this object take the update path.
                    m_stored = true;
                    MarkSaved();
                }
                catch (System.Data.Common.DbException exception)
                {
                    message = exception.Message;
                    return false;
                }
            }
            foreach (string field in s_historyFields)
            {
                // Each name in s_historyFields must be a public property of this class, read here
                // by reflection on both the database copy and this object.
                object before = stored == null ? null : typeof(ts_DataAuffDetails).GetProperty(field).GetValue(stored, null);
                object after = typeof(ts_DataAuffDetails).GetProperty(field).GetValue(this, null);
                // Boxed values are compared with Equals, so null against null counts as unchanged.
                // Convert.ToString formats the new value with the current culture.
                if (!Equals(before, after))
                    ts_DataFieldChange.Add(Connection, AuffNr, field, after == null ? null : Convert.ToString(after), LastModified, UserModified.UserName);
            }
            return true;
        }
    }
}
