using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    /// <summary>The period notes, by start.</summary>
    public class ts_DataPeriodNotes_C : List<ts_DataPeriodNotes>
    {
        private readonly TsDBA m_connection;

        /// <summary>The note with the key; -1 gives an empty collection to make new notes with GetNew.</summary>
        public ts_DataPeriodNotes_C(TsDBA connection, int periodNotesId)
        {
            m_connection = connection;
            if (periodNotesId >= 0)
                Load(new SqlWhere().Add("t.PeriodNotesID = {0}", periodNotesId));
        }

        /// <summary>The notes overlapping the period of the department or of all departments, of the category when given.</summary>
        public ts_DataPeriodNotes_C(TsDBA connection, ts_DataDienstplanArten department, ts_DataDayNoteCategory category, Zeitraum period)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().Add("t.StartDate < {0} AND t.EndDate >= {1}", ts_DataClass.DayAfter(period.End), period.Start.Date);
            if (department != null)
                where.Add("(t.DepartmentId IS NULL OR t.DepartmentId = {0})", department.DienstplanArtenID);
            if (category != null)
                where.Add("t.CategoryId = {0}", category.DayNoteCategoryId);
            Load(where);
        }

        private void Load(SqlWhere where)
        {
            AddRange(m_connection.Load(ts_DataPeriodNotes.SelectSql + where + " ORDER BY t.StartDate", record => new ts_DataPeriodNotes(m_connection, record), where.Values));
        }

        /// <summary>A new note (saved with its Save); it is added to the collection.</summary>
        public ts_DataPeriodNotes GetNew()
        {
            var note = new ts_DataPeriodNotes(m_connection);
            Add(note);
            return note;
        }
    }
}
