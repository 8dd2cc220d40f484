/*
 * Holds a department's day notes for a period, together with the note categories it displays. The
 * constructor loads the categories, narrows and reorders them by the department's settings, and
 * loads the notes once. GetNote then searches that in-memory list and adds new unsaved notes to
 * it, so later lookups and HasNotesForCategory see them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The notes of a department for the days of a period, by category.</summary>
    public class DailyNotesPlanManager
    {
        private readonly ts_DataDienstplanArten m_department;
        private readonly List<ts_DataDayNote> m_notes;

        public DailyNotesPlanManager(Zeitraum period, ts_DataDienstplanArten department, bool readOnly)
        {
            Period = period;
            m_department = department;
            TsDBA connection = ts_evt.aktConnection;
            Categories = connection.Load(ts_DataDayNoteCategory.SelectSql + " ORDER BY t.Sort, t.Name", record => new ts_DataDayNoteCategory(connection, record));
            List<DailyNoteCategorySetting> settings = department == null ? null : department.DutyRosterLayoutSettings.DailyNoteDisplaySetting;
            if (settings != null && settings.Count > 0)
            {
                // The department's choice: the categories it shows, in its order; categories made later show last.
                Categories = Categories.Where(c => settings.All(s => s.CategoryId != c.DayNoteCategoryId) || settings.Any(s => s.CategoryId == c.DayNoteCategoryId && s.Visible))
                    .OrderBy(c => settings.Where(s => s.CategoryId == c.DayNoteCategoryId).Select(s => s.OrderNumber).DefaultIfEmpty(int.MaxValue).First()).ToList();
            }
            // Without a department no notes are read. Dates run from the period's first day,
            // inclusive, up to the value DayAfter returns for its end, exclusive.
            m_notes = department == null ? new List<ts_DataDayNote>()
                : connection.Load(ts_DataDayNote.SelectSql + " WHERE t.DienstplanArtenId = @p0 AND t.Datum >= @p1 AND t.Datum < @p2", record => new ts_DataDayNote(connection, record),
                    department.DienstplanArtenID, period.Start.Date, ts_DataClass.DayAfter(period.End));
        }

        public Zeitraum Period { get; private set; }

        public IList<ts_DataDayNoteCategory> Categories { get; private set; }

        public bool HasData()
        {
            // Notes whose text is null or empty, such as ones GetNote has just created, don't
            // count.
            return m_notes.Any(n => !string.IsNullOrEmpty(n.Note));
        }

        public bool HasNotesForCategory(ts_DataDayNoteCategory category)
        {
            return m_notes.Any(n => n.CategoryId == category.DayNoteCategoryId && !string.IsNullOrEmpty(n.Note));
        }

        /// <summary>The note of the day and category; a new one (not saved) when asked to create and there is none, else null.</summary>
        public ts_DataDayNote GetNote(DateTime day, ts_DataDayNoteCategory category, bool create)
        {
            // Matches on day.Date, so a stored Datum that carries a time of day is not found here.
            ts_DataDayNote note = m_notes.FirstOrDefault(n => n.Datum == day.Date && n.CategoryId == category.DayNoteCategoryId);
            if (note == null && create && m_department != null)
            {
                note = new ts_DataDayNote(ts_evt.aktConnection, m_department.DienstplanArtenID, category.DayNoteCategoryId, day);
                m_notes.Add(note);
            }
            return note;
        }
    }
}
