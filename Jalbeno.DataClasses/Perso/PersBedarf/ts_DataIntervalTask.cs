using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// One row of the table IntervalTask: a task (a free task of a time-span activity as template) a
    /// department plans again and again: every so many days, weeks, months or years from its planned start
    /// (or from the last task planned from it), within a number of days each time, until an end.
    /// </summary>
    public class ts_DataIntervalTask : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.IntervalTaskID, t.IntervalName, t.TaskID, t.DienstplanArtenID, t.IntervalTyp, t.Interval, t.IntervalBoundTyp, t.PlanedStart, " +
                                          "t.PlaningDuration, t.EndCondition, t.EndConditionInt, t.EndConditionDatetime, t.LastModified, t.UserModified FROM IntervalTask t";

        private List<ts_DataAuffTechAufgabe> m_tasks;

        internal ts_DataIntervalTask(TsDBA connection) : base(connection)
        {
            Interval = 1;
            PlaningDuration = 1;
            PlanedStart = DateTime.Today;
        }

        internal ts_DataIntervalTask(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            IntervalTaskID = Field<int>(record, 0);
            IntervalName = Field<string>(record, 1);
            TaskID = Field<int?>(record, 2);
            DienstplanArtenID = Field<int?>(record, 3);
            IntervalTyp = Field<IntervalTyp>(record, 4);
            Interval = Field<int>(record, 5);
            IntervalBoundTyp = Field<IntervalBoundTyp>(record, 6);
            PlanedStart = Field<DateTime>(record, 7);
            PlaningDuration = Field<int>(record, 8);
            EndCondition = Field<IntervalEndCondition>(record, 9);
            EndConditionInt = Field<int>(record, 10);
            EndConditionDatetime = Field<DateTime?>(record, 11);
            MarkSaved();
        }

        protected override string Table { get { return "IntervalTask"; } }

        protected override string KeyColumn { get { return "IntervalTaskID"; } }

        protected override string[] Columns
        {
            get { return new[] { "IntervalName", "TaskID", "DienstplanArtenID", "IntervalTyp", "Interval", "IntervalBoundTyp", "PlanedStart", "PlaningDuration", "EndCondition", "EndConditionInt", "EndConditionDatetime" }; }
        }

        protected override object[] GetValues()
        {
            return new object[] { IntervalName, TaskID, DienstplanArtenID, (int)IntervalTyp, Interval, (int)IntervalBoundTyp, PlanedStart, PlaningDuration, (int)EndCondition, EndConditionInt, EndConditionDatetime };
        }

        protected override int Key
        {
            get { return IntervalTaskID; }
            set { IntervalTaskID = value; }
        }

        public int IntervalTaskID { get; private set; }

        public string IntervalName { get; set; }

        internal int? TaskID { get; private set; }

        internal int? DienstplanArtenID { get; private set; }

        public IntervalTyp IntervalTyp { get; set; }

        /// <summary>How many units lie between two repetitions.</summary>
        public int Interval { get; set; }

        public IntervalBoundTyp IntervalBoundTyp { get; set; }

        /// <summary>The first day the task is planned for.</summary>
        public DateTime PlanedStart { get; set; }

        /// <summary>The days each repetition may be planned in (from its start).</summary>
        public int PlaningDuration { get; set; }

        public IntervalEndCondition EndCondition { get; set; }

        /// <summary>How many repetitions there are with EndCondition Count.</summary>
        public int EndConditionInt { get; set; }

        /// <summary>The last day of the repetitions with EndCondition DateTime.</summary>
        public DateTime? EndConditionDatetime { get; set; }

        /// <summary>The task planned each time (a free task as template).</summary>
        public ts_DataAuffTechAufgabe Task
        {
            get { return TaskID == null ? null : new ts_DataAuffTechAufgabe_C(Connection, TaskID.Value).FirstOrDefault(); }
            set { TaskID = value == null ? (int?)null : value.AuffTechAufgabeID; }
        }

        public ts_DataDienstplanArten Department
        {
            get { return DienstplanArtenID == null ? null : Global.ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(Global.ts_BasicData.DienstplanArten, DienstplanArtenID.Value); }
            set { DienstplanArtenID = value == null ? (int?)null : value.DienstplanArtenID; }
        }

        /// <summary>The tasks planned from the interval, loaded on first use; new ones are linked by Save.</summary>
        public List<ts_DataAuffTechAufgabe> Tasks
        {
            get
            {
                return m_tasks ?? (m_tasks = IsNew ? new List<ts_DataAuffTechAufgabe>() : Connection.Load(ts_DataAuffTechAufgabe.SelectSql + " WHERE t.IntervalTaskID = @p0 ORDER BY t.AuffTechAufgabeID",
                    record => new ts_DataAuffTechAufgabe(Connection, record), IntervalTaskID));
            }
        }

        /// <summary>The task planned last from the interval; null when none was.</summary>
        public ts_DataAuffTechAufgabe LastPlanedTask
        {
            get { return Tasks.OrderBy(t => t.StartWithOffset).LastOrDefault(); }
        }

        /// <summary>Saves the interval and links the (saved) tasks planned from it.</summary>
        public override bool Save(out string message)
        {
            if (!base.Save(out message))
                return false;
            foreach (ts_DataAuffTechAufgabe task in Tasks.Where(t => !t.IsNew))
                Connection.ExecuteNonQuery("UPDATE AuffTechAufgabe SET IntervalTaskID = @p0 WHERE AuffTechAufgabeID = @p1", IntervalTaskID, task.AuffTechAufgabeID);
            return true;
        }

        public override string ToString()
        {
            return IntervalName;
        }
    }
}
