using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    /// <summary>The interval tasks, by name.</summary>
    public class ts_DataIntervalTask_C : List<ts_DataIntervalTask>
    {
        private readonly TsDBA m_connection;

        /// <summary>All interval tasks; with onlyCurrent those not ended before today.</summary>
        public ts_DataIntervalTask_C(TsDBA connection, bool onlyCurrent)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (onlyCurrent)
                where.Add("(t.EndCondition <> {0} OR t.EndConditionDatetime >= {1})", (int)IntervalEndCondition.DateTime, System.DateTime.Today);
            Load(where);
        }

        /// <summary>The interval tasks of the department started by the end of the period and not ended before it.</summary>
        public ts_DataIntervalTask_C(TsDBA connection, Zeitraum period, ts_DataDienstplanArten department)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().Add("t.DienstplanArtenID = {0}", department.DienstplanArtenID)
                .Add("t.PlanedStart < {0}", ts_DataClass.DayAfter(period.End))
                .Add("(t.EndCondition <> {0} OR t.EndConditionDatetime >= {1})", (int)IntervalEndCondition.DateTime, period.Start.Date);
            Load(where);
        }

        private void Load(SqlWhere where)
        {
            AddRange(m_connection.Load(ts_DataIntervalTask.SelectSql + where + " ORDER BY t.IntervalName", record => new ts_DataIntervalTask(m_connection, record), where.Values));
        }

        /// <summary>A new interval task (saved with its Save); it is added to the collection.</summary>
        public ts_DataIntervalTask GetNew()
        {
            var task = new ts_DataIntervalTask(m_connection);
            Add(task);
            return task;
        }
    }
}
