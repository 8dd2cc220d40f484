using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso.PersBedarf;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// The activity in the staff demand planning: spans of days (time-span tasks), the sub-activities a
    /// count-down created under it (ParentAuffNr) with their tasks, saving with its parent and span.
    /// </summary>
    public partial class ts_DataAuff
    {
        private List<ts_DataAuff> m_countdowns;

        /// <summary>Whether the activity spans days: its end is BisZeit with its own date.</summary>
        public bool IsTimeSpan { get; set; }

        /// <summary>The activity this one was made for (a count-down step or a daily task split off a free task).</summary>
        public int? ParentActivityId
        {
            get { return ParentAuffNr; }
            set { ParentAuffNr = value; }
        }

        /// <summary>The code of the production (its cost unit).</summary>
        public string ProductionCode
        {
            get { return Stueck == null ? string.Empty : Stueck.CostUnit; }
        }

        /// <summary>The sub-activities (count-down steps) of the activity, loaded on first use.</summary>
        public List<ts_DataAuff> Countdowns
        {
            get { return m_countdowns ?? (m_countdowns = Connection.Load(SelectSql + " WHERE t.ParentAuffNr = @p0 ORDER BY t.Datum, t.VonZeit", record => new ts_DataAuff(Connection, record), AuffNr)); }
            internal set { m_countdowns = value; }
        }

        /// <summary>Saves the activity with its span and parent; false with the database's message when it refuses.</summary>
        public override bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                Save();
                Connection.ExecuteNonQuery("UPDATE Auff SET IsTimeSpan = @p0, ParentAuffNr = @p1, GruppeID = @p2 WHERE AuffNr = @p3", IsTimeSpan, ParentAuffNr, GruppeID, AuffNr);
                if (m_bemerkungTechnik != null)
                    Connection.ExecuteNonQuery("UPDATE Auff SET BemerkungTechnik = @p0 WHERE AuffNr = @p1", m_bemerkungTechnik, AuffNr);
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>A copy of the activity (same parent, day, times, type, production and stage), saved.</summary>
        public ts_DataAuff CopyActivity()
        {
            var copy = new ts_DataAuff(Connection, Start, Buehne)
            {
                End = End, AuffTNr = AuffTNr, Snr = Snr, ZrNr = ZrNr, BemerkungOnly = BemerkungOnly,
                IsTimeSpan = IsTimeSpan, ParentAuffNr = ParentAuffNr, GruppeID = GruppeID
            };
            string message;
            if (!copy.Save(out message))
                throw new InvalidOperationException(message);
            return copy;
        }

        /// <summary>Deletes the tasks of the activity with their cast.</summary>
        public void DeleteTechnicalJobs()
        {
            Connection.ExecuteNonQuery("DELETE FROM Besetzung WHERE TaskId IN (SELECT k.AuffTechAufgabeID FROM AuffTechAufgabe k WHERE k.AuffNr = @p0)", AuffNr);
            Connection.ExecuteNonQuery("DELETE FROM AuffTechAufgabe WHERE AuffNr = @p0", AuffNr);
        }

        /// <summary>Deletes the sub-activities (count-down steps) with their tasks, and the tasks of the activity itself.</summary>
        public void DeletSubActivities()
        {
            foreach (ts_DataAuff sub in Countdowns)
            {
                sub.DeleteTechnicalJobs();
                sub.Delete();
            }
            DeleteTechnicalJobs();
            m_countdowns = null;
        }

        /// <summary>
        /// Plans the count-down of the type for the activity: for each count-down of its production a
        /// sub-activity (the performance count-down's tasks go to the activity itself) starting the
        /// count-down's offset before or after the activity, with a task per active demand.
        /// </summary>
        public bool CreateAndSaveCountdownActiviesAndTasks(ts_DataCountDownArt countDownType)
        {
            string message;
            foreach (ts_DataCountDown countDown in new ts_DataCountDown_C(Connection, Stueck, null, countDownType).Where(c => c.ForAuffTNr == null || c.ForAuffTNr == AuffTNr))
            {
                ts_DataAuff target = this;
                if (!countDown.IsPerformance)
                {
                    DateTime start = Start.AddMinutes(countDown.BeginnOffsetMinutes);
                    target = new ts_DataAuff(Connection, start, countDown.Buehne ?? Buehne)
                    {
                        End = start.AddMinutes(countDown.DurationMinutes), AuffTNr = countDown.AuffTNr, Snr = Snr,
                        ParentAuffNr = AuffNr, GruppeID = GruppeID, BemerkungOnly = countDown.Bemerkung
                    };
                    if (!target.Save(out message))
                        return false;
                }
                var tasks = new ts_DataAuffTechAufgabe_C(Connection, -1);
                foreach (ts_DataBesetzungStd job in countDown.Aufgaben.Where(j => !j.IsInactive))
                {
                    ts_DataAuffTechAufgabe task = tasks.GetNew();
                    task.Auff = target;
                    task.ABGruppeID = job.ABGruppeID ?? 0;
                    task.BesetzungStd = job;
                    task.ArbeiterAnzahl = job.Anzahl;
                    task.StartOffset = job.StartOffset;
                    task.EndOffset = job.EndOffset;
                    task.Beschreibung = job.Rolle;
                    if (!task.Save(out message))
                        return false;
                }
            }
            m_countdowns = null;
            return true;
        }
    }
}
