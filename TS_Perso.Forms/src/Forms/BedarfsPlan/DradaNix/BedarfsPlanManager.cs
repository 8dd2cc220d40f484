/*
 * Backs a planning view that assigns staff to the tasks of activities for one department and
 * period. LoadData must run first: it loads work groups, visible stages, productions and
 * activities, roster data through a DienstplanManager, tasks and cast rows, and then builds one
 * NodeItem per contract. Most later queries read these cached fields. Edits stay in memory until
 * SaveAll writes them in a fixed order: new and removed cast rows, moved or stretched shifts
 * collected in m_changedShifts, and new or cleared roster entries queued in m_shiftsToDelete.
 * Per-user display settings and the print filter are read and written under one shared section
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.Framework;
using Jalbeno.Framework.Exceptions;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>
    /// Holds one loaded plan at a time. Calling LoadData again replaces the cached data and drops
    /// all unsaved change lists through SetMembersNull.
    /// </summary>
    public class BedarfsPlanManager
    {
        /// <summary>
        /// Section name shared by the display settings and the print filter in the per-user
        /// settings store.
        /// </summary>
        private const string SettingsSection = "dradaNix";
        private const string SettingsKeyDepartment = "DisplaySettings";

        /// <summary>
        /// Shifts moved or stretched in the view. The same WorkShift may appear more than once, and
        /// SaveChangedShifts reduces the list to distinct roster entries.
        /// </summary>
        private List<WorkShift> m_changedShifts;
        /// <summary>
        /// Cast rows removed through DeleteCast. They leave m_cast at once and are deleted in the
        /// store only in DoDelete.
        /// </summary>
        private List<ts_DataBesetzungData> m_castToDelete;
        /// <summary>
        /// Roster entries to save later. It holds entries cleared by DeleteWorkShift and entries
        /// created by CreateNewShift; DeleteWorkShifts saves both kinds.
        /// </summary>
        private List<ts_DataDienstplanEintrag> m_shiftsToDelete;
        /// <summary>
        /// All cast rows of the loaded tasks plus rows created through GetNewCastData. Every row in
        /// it is saved by SaveCastData.
        /// </summary>
        private List<ts_DataBesetzungData> m_cast;
        private ts_DataBesetzungData_C m_castDAL; // Zum erzeugen einer neuen Zeile
        private IEnumerable<ts_DataAuffTechAufgabe> m_tasks;
        private ts_DataAuffTechAufgabe_C m_unboundTasks;
        private IEnumerable<ts_DataABGruppe> m_groups;
        private IEnumerable<ts_DataAuff> m_activities;
        private DienstplanManager m_rosterManager;
        private IEnumerable<ts_DataStueck> m_productions;
        private IEnumerable<ts_DataBuehne> m_stages;
        private List<NodeItem> m_nodeItems;
        private ts_DataDienstplanArten m_department;
        private Zeitraum m_period;

        /// <summary>
        /// Resets the loaded data and the pending change lists. m_castDAL, m_department and
        /// m_period are left as they are, so the row factory survives a reload.
        /// </summary>
        private void SetMembersNull()
        {
            m_changedShifts = null;
            m_castToDelete = null;
            m_shiftsToDelete = null;
            m_cast = null;
            m_tasks = null;
            m_unboundTasks = null;
            m_groups = null;
            m_activities = null;
            m_rosterManager = null;
            m_productions = null;
            m_stages = null;
            m_nodeItems = null;
        }
        /// <summary>
        /// Order matters here. The stages must be set before the activities and tasks are loaded,
        /// and the tasks must be loaded before the groups and cast rows are filtered by them.
        /// </summary>
        public void LoadData(Zeitraum period, ts_DataDienstplanArten department)
        {
            m_department = department;
            m_period = period;
            SetMembersNull();
            
            // All groups of the department. They are narrowed further down to the groups that have
            // at least one loaded task.
            m_groups = new ts_DataABGruppe_C(ts_evt.aktConnection, department);

            // Alle Bühnen die nicht ausgeblendet sind, sind sichtbar
            var activityFilter = new ActivityFilter(period);
            // Stages marked Hidden for the department. They are subtracted from the cached stage
            // list, so a stage without an entry counts as visible.
            var hiddenStages = from depS in department.Stages
                               where depS.Visibility == ts_DataDienstplanArtenKopf.tsStageVisibility.Hidden
                               select depS.Stage;
            m_stages = ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.Buehne).Except(hiddenStages);
            activityFilter.Stages = m_stages;
            // The activity query uses the filter with the visible stages and the period.
            var acts = new ts_DataAuff_C(ts_evt.aktConnection, activityFilter);

            // Hier nun die Produktionen.
            m_productions = acts.LoadStuecke(false);
            // Productions with a negative SNr are dropped. The query is lazy and runs again on
            // each enumeration.
            m_productions = m_productions.Where(p => p.SNr >= 0);
            // From here on m_stages holds the stages of the loaded activities, not the full
            // visible list. whereFunc and ReloadTasks use this narrower set.
            m_stages = acts.GetBuehnen();
            m_activities = acts; // aus LoadStuecke wurden die Activities geladen

            // Rosterdata soll nur unsere Mitarbeiter, und auch nur die markierten Abteilungen beinhalten
            m_rosterManager = new DienstplanManager(department) { UseArbeitsbreichsfilter = true };
            // Loads the work-plan roster for the period, restricted to the department's marked
            // work areas by UseArbeitsbreichsfilter.
            m_rosterManager.LoadData(period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), period.Start, eSum.Total, null);
            // The handler is attached to the new manager created for this load. Validation errors
            // show a dialog and are then forwarded through ValidationError.
            m_rosterManager.ValidationError += new ValidationErrorEventHandler(m_rosterManager_ValidationError);

            // m_stages is non-null at this point, so the tasks get filtered by stage. The group
            // filter that follows refers to the m_tasks field lazily, so m_groups follows later
            // ReloadTasks calls when it is enumerated.
            ReloadTasks(period);
            
            // Gruppen müssen nun gefiltert werden. Es sollen nur die angezeigt werden, die auch in das ausgewählte Layout hineinfallen.
            m_groups = m_groups.Where(group => m_tasks.Any(task => task.ABGruppe == group));

            // Cast rows are loaded only for the tasks that passed the stage filter. The result is
            // materialised, so later edits work on this list.
            m_cast = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter() { Tasks = m_tasks }).ToList();

            // Die NodeItems füllen:
            GetNodeItems(period);
        }

        /// <summary>
        /// True when any cast row is dirty, cast rows are queued for deletion, or any shift change
        /// was recorded. Queued new or cleared shifts in m_shiftsToDelete count as well.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Before LoadData nothing counts as changed.
                if (m_cast == null)
                    return false;

                bool fFlag = false;
                foreach (ts_DataBesetzungData data in m_cast)
                {
                    // Once fFlag is true, the || stops evaluating IsDirty on the remaining rows.
                    fFlag = fFlag || data.IsDirty;
                }
                return fFlag || TimeItemsDeleted || m_changedShifts != null
                    || (m_shiftsToDelete != null && m_shiftsToDelete.Count > 0);
            }
        }
        /// <summary>
        /// True only when at least one cast row is waiting for deletion.
        /// </summary>
        bool TimeItemsDeleted
        {
            get
            {
                return (m_castToDelete != null) && m_castToDelete.Count > 0;
            }
        }

        public DienstplanManager RosterManager
        {
            get
            {
                return m_rosterManager;
            }
        }

        public Zeitraum Period
        {
            get
            {
                return m_period;
            }
        }

        public ts_DataDienstplanArten Department
        {
            get
            {
                return m_department;
            }
        }

        public List<NodeItem> NodeItems
        {
            get
            {
                return m_nodeItems;
            }
        }

        /// <summary>
        /// Gibt die Rechte zurück die der User in Bezug auf die Dialog hat
        /// </summary>
        /// <returns></returns>
        public static SQLRight GetPermissions()
        {
            // One right for each table the dialog reads or writes.
            List<SQLRight> permissions = new List<SQLRight>()
            {
                ts_DataBesetzungData_C.GetPermission(),
                ts_DataDienstplanEintrag_C.GetPermission(),
                ts_DataAuffTechAufgabe_C.GetPermission(),
                ts_DataAuff_C.GetPermission()
            };
            // Returns the minimum of the four by SQLRight's ordering, so one table with a lower
            // right lowers the result for the whole dialog.
            return permissions.Min();
        }
        #region Read and Write Settings
        /// <summary>
        /// Liest die gespeicherten Einstellungen
        /// </summary>
        /// <returns></returns>
        public DradaNixSettings LoadSettings()
        {
            return LoadSettings(SettingsKeyDepartment);
        }

        /// <summary>
        /// Liest die gespeicherten Einstellungen mit expliziter Abteilung
        /// </summary>
        /// <returns></returns>
        public DradaNixSettings LoadSettings(string settingsKey)
        {
            // Returns the stored object for the section and key, or null when nothing is stored.
            DradaNixSettings settings = ts_DataSetting_C.GetUserSetting<DradaNixSettings>(SettingsSection, settingsKey);
            if (settings == null)
            {
                // Defaults for the first use: no department, and all task kinds and the first
                // shift shown.
                settings = new DradaNixSettings()
                {
                    Department = null, ShowActivitiyBoundTasks = true, ShowDailyTasks = true, ShowUnboundTasks = true, ShowShift1 = true,
                };
            }
            return settings;
        }
        /// <summary>
        /// Lies die Filtereinstellungen, die für den Druck gelten.
        /// </summary>
        /// <param name="settings">Department wird aus der aktuellen Setting entnommen</param>
        /// <returns></returns>
        public DradaNixPrintFilter LoadFilter(DradaNixSettings settings)
        {
			// The filter is stored under a fixed key, separate from the display settings.
			var filter = ts_DataSetting_C.GetUserSetting<DradaNixPrintFilter>(SettingsSection, "Filter");
            if (filter == null) 
			{
				filter = new DradaNixPrintFilter();
			}
			
			// The department always comes from the current settings and replaces any stored value.
			filter.Department = settings.Department;
			return filter;
        }
		
		
		public void SaveFilter(DradaNixPrintFilter filter)
		{
			ts_DataSetting_C.SetUserSetting<DradaNixPrintFilter>(SettingsSection, "Filter", filter);
		}
		
		
        /// <summary>
        /// Speichert die Einstellungen
        /// </summary>
        /// <param name="department"></param>
        public void SaveSettings(DradaNixSettings department)
        {
            SaveSettings(department, SettingsKeyDepartment);
        }
        /// <summary>
        /// Speichert die Einstellungen mit expliziter Abteilung
        /// </summary>
        /// <param name="department"></param>
        public void SaveSettings(DradaNixSettings department, string settingsKey)
        {
            // The parameter named department is the whole settings object, stored under the given
            // key.
            ts_DataSetting_C.SetUserSetting<DradaNixSettings>(SettingsSection, settingsKey, department);
        }
        #endregion Read and Write Settings

        public IList<WorkShift> GetShiftsByPersonAndDate(ts_DataPersonal person, DateTime date)
        {
            List<WorkShift> result = new List<WorkShift>();
            // Persons are matched with ==, unlike GetCastByPersonAndDate, which compares PersNr.
            var nodeItems = from ni in m_nodeItems
                            where ni.Person == person
                            select ni;
            foreach (NodeItem ni in nodeItems)
            {
                // Only the calendar day counts, so any time of day on date matches.
                result.AddRange(ni.WorkShifts.Where(ws => ws.DailyEntry.Datum.Date == date.Date));
            }
            return result;
        }


        /// <summary>
        /// Liefert die WorkShift die am gegebenen Tag/Zeit auftritt
        /// </summary>
        /// <param name="person"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public WorkShift GetShiftByPersonAndDateTime(ts_DataPersonal person, DateTime dt)
        {
            var nodeItems = from ni in m_nodeItems
                            where ni.Person == person
                            select ni;
            List<WorkShift> shiftList = new List<WorkShift>();
            foreach (NodeItem ni in nodeItems)
            {
                // Shifts without a Period are skipped.
                shiftList.AddRange(ni.WorkShifts.Where(ws => (ws.Period != null) && (ws.Period.Value.ContainsDateTime(dt))));
            }
            // Without a match the result is null. With several matches the first one wins, in node
            // order and then in shift order.
            if (shiftList.Count == 0) return null;
            return shiftList[0];
        }

        /// <summary>
        /// Prüft ob sich dieser Schichteintrag geädert hat.
        /// </summary>
        public bool IsWorkShiftChanged(WorkShift ws)
        {
            // With no recorded changes, no shift counts as changed.
            if (m_changedShifts == null)
                return false;

            return m_changedShifts.Contains(ws);
        }

        public List<NodeItem> GetNodeItems(Zeitraum period)
        {
            // Replaces the node list. Earlier NodeItem objects are no longer reachable through
            // NodeItems.
            m_nodeItems = new List<NodeItem>();

            foreach (ts_DataPersContract con in this.RosterManager.Contracts.Array)
            {
                // One node per roster contract, each started at the period start.
                NodeItem temp = new NodeItem(period.Start, con, this.RosterManager, period);
                // Applies pending shift changes to the new node, so a rebuild keeps the edits that
                // are not yet saved.
                CheckAndUpdateShifts(temp);
                m_nodeItems.Add(temp);
            }
            return m_nodeItems;
        }

        /// <summary>
        /// Prüft ob die gerade angelegte Arbeitszeit die eines anderen Nodes überschneidet und updated diesen gegebenfalls
        /// </summary>
        /// <param name="ni"></param>
        private void CheckAndUpdateShifts(NodeItem ni)
        {
            // For each shift of the node, looks for a changed shift on the same roster entry.
            foreach (WorkShift ws in ni.WorkShifts)
            {
                if (m_changedShifts != null)
                {
                    foreach (WorkShift wsChanged in m_changedShifts)
                    {
                        // Da hier schon die Objekte auftreten müssen, also auch fachlich gleich sein, können wir uns Schleifen ersparen
                        if (wsChanged.DailyEntry.Equals(ws.DailyEntry))
                        {
                            // WorkShifts builds a new list on every read, so this clears and
                            // fills another list than the one the outer foreach runs over.
                            ni.WorkShifts.Clear();
                            // Rebuilds the node's shifts from the changed roster entry, so the
                            // node shows that entry's current times.
                            foreach (WorkShift wsNew in wsChanged.DailyEntry.GetWorkShifts())
                            {
                                ni.WorkShifts.Add(wsNew);
                            }
                        }
                    }
                }
            }
        }

        public IList<ts_DataStueck> GetProductions()
        {
            // Materialises the lazy production query, so the caller gets a snapshot.
            return m_productions.ToList();
        }

        public List<ts_DataAuff> GetActivitiesByProduction(ts_DataStueck prod)
        {
            // Keeps the activities of the production whose stage is in m_stages.
            var where = m_activities.Where(act => whereFunc(act, prod));
            if (where == null) return null;
            return where.ToList();
        }

        bool whereFunc(ts_DataAuff act, ts_DataStueck prod)
        {
            // Productions are compared with ==. The stage test uses the stage list taken from the
            // loaded activities.
            return (act.Stueck == prod) // Produktionen Ok
                && (m_stages.Contains(act.Buehne)); // Bühne ist sichtbar                
        }

        public List<ts_DataABGruppe> GetGroups()
        {
            // Sortiert nach Reihenfolge und Kurzname
            var t1 = from g in m_groups
                     orderby g.Sort ascending,
                         g.ShortName ascending
                     select g;
            return t1.ToList();
        }

        /// <summary>
        /// Aufgaben die auf freie Aufgaben treffen
        /// </summary>
        /// <param name="actId"></param>
        /// <returns></returns>
        public ts_DataAuffTechAufgabe GetTaskByZuAuffId(int actId)
        {
            // Searches only the unbound tasks from ReloadTasks.
            var ret = from t in m_unboundTasks
                      where t.AuffNr == actId
                      select t;

            // Null when no unbound task has that AuffNr.
            return ret.FirstOrDefault();
        }

        /// <summary>
        /// Alle Aufgaben begrenzt auf Gruppe, Produktion und Aufgabentyp
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="dailyTask"></param>
        /// <returns></returns>
        public List<ts_DataAuffTechAufgabe> GetTaskByABGroupsAndProduction(IEnumerable<ts_DataABGruppe> groups, bool dailyTask)
        {
            // Tasks without a group are always included, whatever groups are passed.
            var ret = from re in m_tasks
                      where groups.Contains(re.ABGruppe) || re.ABGruppe == null
                      select re;

            // The flag chooses between DailyActivity tasks and all others. Time-span activities
            // are excluded in both cases. For example, a daily cleaning task is returned only with
            // dailyTask true.
            if (!dailyTask) ret = from t in ret
                                  where (t.Auff.AuffTyp.Category != ts_Category.DailyActivity)
                                          && !t.Auff.IsTimeSpan
                                  select t;
            else ret = from t in ret
                       where (t.Auff.AuffTyp.Category == ts_Category.DailyActivity)
                             && !t.Auff.IsTimeSpan
                       select t;

            return ret.ToList();
        }

        /// <summary>
        /// Alle Aufgaben begonzt auch ABGruppe, Produktion und AufgabenTyp
        /// </summary>
        /// <param name="group"></param>
        public List<ts_DataAuffTechAufgabe> GetTaskByAbGruppeAndProduction(ts_DataABGruppe group)
        {
            // Wraps the single group in an array and asks for tasks that are not daily tasks.
            return GetTaskByABGroupsAndProduction(new ts_DataABGruppe[] { group }, false);
        }

        /// <summary>
        /// Holt alle Nichtverknüpften Aufgaben für die GridView
        /// </summary>
        /// <returns></returns>
        public List<UnboundTask> GetUnboundTasks(Zeitraum period, ts_DataABGruppe_C groups)
        {
            List<UnboundTask> myTasks = new List<UnboundTask>();
            // Each plain unbound task is placed at the period start. Tasks without a group are
            // included as well.
            foreach (var ut in m_unboundTasks.Where(ut => groups.Contains(ut.ABGruppe) || ut.ABGruppe == null))
            {
                myTasks.Add(new UnboundTask(ut, period.Start));
            }
            #region Intervallaufgaben
            // Interval tasks are read only for the first work area of the first group; its
            // DienstplanArten select them. With no group or no work area, only the plain unbound
            // tasks are returned.
            var abg = groups.FirstOrDefault();
            if (abg == null) return myTasks;
            var arb = abg.Arbeitsbereiche.FirstOrDefault();
            if (arb == null) return myTasks;

            // nun Führen wir die Berechnung der Intervallaufgaben durch.
            // Besonderheiten: 
            //  - Nur sichtbare ArbeitsBereich und Gruppen werden abgefragt
            var intervalMyTask = new ts_DataIntervalTask_C(ts_evt.aktConnection, period, arb.DienstplanArten);

            foreach (ts_DataIntervalTask it in intervalMyTask)
            {
                // The interval starts at PlanedStart and lasts PlaningDuration days. A duration of
                // 1 gives a range that starts and ends on the same day.
                DateTime processedDate = it.PlanedStart;
                Zeitraum myInterval = new Zeitraum(processedDate, processedDate.AddDays(it.PlaningDuration - 1));
                // ist die AnchorTask bekannt? Dann nehmen wir diesen als Basis
                if ((it.IntervalBoundTyp == IntervalBoundTyp.AnchorTask) && (it.LastPlanedTask != null))
                {
                    // With a known anchor task, the later steps start from its date. The first
                    // interval is still built from PlanedStart, so the anchor only takes effect
                    // once the loop below advances.
                    processedDate = it.LastPlanedTask.Date;
                }

                // Steps the interval forward until it no longer ends before the period. Example:
                // PlanedStart Jan 1, duration 3, monthly interval 1, period Mar 10 to Apr 30. The
                // loop moves through Feb 1–3 and Mar 1–3 to Apr 1–3 and stops there.
                while (myInterval.End < period.Start)
                {
                    switch (it.IntervalTyp)
                    {
                        case IntervalTyp.EveryMonth:
                            processedDate = processedDate.AddMonths(it.Interval);
                            break;
                        case IntervalTyp.EveryYear:
                            processedDate = processedDate.AddYears(it.Interval);
                            break;
                        case IntervalTyp.EveryDay:
                            processedDate = processedDate.AddDays(it.Interval);
                            break;
                        case IntervalTyp.EveryWeek:
                            processedDate = processedDate.AddDays(it.Interval * 7);
                            break;
                    }
                    myInterval = new Zeitraum(processedDate, processedDate.AddDays(it.PlaningDuration - 1));
                }
                // Only the part inside the period counts. In the example this is Apr 1–3; an
                // interval past the period end yields nothing.
                Zeitraum? ovi = period.GetOverlappingPeriod(myInterval);
                if (ovi == null) continue;
                Zeitraum actPeriod = ovi.Value;
                // One UnboundTask per day of the overlap, each linked to its interval task. The
                // example gives three entries.
                foreach (DateTime day in actPeriod.Days)
                {
                    UnboundTask intValTask = new UnboundTask(it.Task, day);
                    intValTask.IntervalTask = it;
                    myTasks.Add(intValTask);
                }
            }
            #endregion Intervallaufgaben
            return myTasks;
        }

        /// <summary>
        /// Liste alle Ryollenbesetzungen die bei dem Mitarbeiter arbeiten.
        /// </summary>
        /// <returns></returns>
        public List<ts_DataBesetzungData> GetCastByPerson(ts_DataPersonal person)
        {
            // Persons are compared with == here, unlike the PersNr match in
            // GetCastByPersonAndDate.
            var ret = from c in m_cast
                      where c.Person == person
                      select c;
            return ret.ToList();
        }

        /// <summary>
        /// Liste alle Ryollenbesetzungen die an diesem Tag bei dem Mitarbeiter am Tag arbeiten.
        /// </summary>
        /// <returns></returns>
        public List<ts_DataBesetzungData> GetCastByPersonAndDate(ts_DataPersonal person, DateTime date)
        {
            // Rows are matched by PersNr and then by calendar day, so any time on the date
            // matches.
            var ret = from cast in m_cast
                      where cast.PersNr == person.PersNr
                      select cast;
            var ret2 = from cast in ret
                       where cast.Datum.Date == date.Date
                       select cast;
            return ret2.ToList();
        }

        /// <summary>
        /// Neue Datazeile die auf User und Form abgestimmt ist.
        /// </summary>
        private ts_DataBesetzungData GetNewCastData()
        {
            // The factory is created on first use and kept across reloads.
            if (m_castDAL == null)
                m_castDAL = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter(-1));

            ts_DataBesetzungData data = m_castDAL.AddNew();
            // Registering the row in m_cast makes SaveCastData save it and makes it count in
            // IsDirty and GetPlanedTime.
            m_cast.Add(data);
            return data;
        }

        public List<ts_DataBesetzungData> GetCastByTask(ts_DataAuffTechAufgabe task)
        {
            var ret = from cast in m_cast
                      where cast.Task == task
                      select cast;

            return ret.ToList();
        }

        public void CreateCastDataForPerson(ts_DataAuffTechAufgabe task, ts_DataPersonal person)
        {
            ts_DataBesetzungData data = GetNewCastData();
            data.Auff = task.Auff;
            data.Task = task;
            data.Person = person;
            // The task's BesetzungStd is copied only when the task has a role, that is RolleID not
            // 0.
            if (task.RolleID != 0) data.BesetzungStd = task.BesetzungStd;
            // The row is also added to the task's own Besetzung list.
            task.Besetzung.Add(data);
        }

        public void CreateNewShift(DateTime start, ts_DataPersonal person)
        {
            // Looks up the roster entry for the person's first contract and day, passing true.
            // Without a contract or entry the method does nothing.
            ts_DataDienstplanEintrag shift = this.m_rosterManager.GetDienstplanEintrag(this.m_rosterManager.Contracts.Array.FirstOrDefault(con => con.PersNr == person.PersNr), start.Date, true);
            if (shift == null) return;
            // The found entry gets start and start plus eight hours, for example 09:00 and 17:00.
            shift.V1 = start;
            shift.B1 = start.AddHours(8);
            if (this.m_shiftsToDelete == null) this.m_shiftsToDelete = new List<ts_DataDienstplanEintrag>();
            // Queued in the same list as cleared shifts, because DeleteWorkShifts simply saves
            // every entry in that list.
            this.m_shiftsToDelete.Add(shift);
        }

        public void MoveShift(DateTime newStart, DateTime newEnd, WorkShift shift)
        {
            // Both ends move by the same number of hours, so the length stays the same. Example:
            // shift 10:00–18:00 dropped at 12:00–19:00 gives a start offset of -2 and an end
            // offset of -1. The smaller one, -1, wins, and the shift becomes 11:00–19:00.
            double timeDiff = GetDiff(shift.StartValue, newStart, shift.EndValue, newEnd);
            shift.Start = shift.StartValue.AddHours(-timeDiff);
            shift.End = shift.EndValue.AddHours(-timeDiff);
            AddToChangedShifts(shift);
        }

        private static double GetDiff(DateTime oldStart, DateTime newStart, DateTime oldEnd, DateTime newEnd)
        {
            double diffS = (oldStart - newStart).TotalHours;
            double diffE = (oldEnd - newEnd).TotalHours;
            // On a tie the end offset is used.
            if (Math.Abs(diffS) < Math.Abs(diffE))
                return diffS;
            else
                return diffE;
        }

        /// <summary>
        /// Only widens the shift. Example: 10:00–18:00 stretched to 08:00–17:00 gives diffS 2, so
        /// the start moves to 08:00. diffE is 1, so the end stays, and the result is 08:00–18:00.
        /// </summary>
        public void StrechShift(DateTime newStart, DateTime newEnd, WorkShift shift)
        {
            double diffS = (shift.StartValue - newStart).TotalHours;
            double diffE = (shift.EndValue - newEnd).TotalHours;
            if (diffS > 0)
                shift.Start = shift.StartValue.AddHours(-diffS);
            if (diffE < 0)
                shift.End = shift.EndValue.AddHours(-diffE);
            AddToChangedShifts(shift);
        }

        /// <summary>
        /// Geänderte WorkShifts werden hier gesammelt.
        /// </summary>
        /// <param name="shift"></param>
        public void AddToChangedShifts(WorkShift shift)
        {
            // The list is created on the first change; after that IsDirty reports true.
            if (m_changedShifts == null) m_changedShifts = new List<WorkShift>();
            m_changedShifts.Add(shift);
        }

        private bool SaveChangedShifts(out string msg)
        {
            msg = "";
            if (m_changedShifts == null) return true;
            // Die ts_DataDienstplanEinträge holen
            var shifts = from sh in m_changedShifts
                            select sh.DailyEntry;
            // Several WorkShifts can share one roster entry. Distinct makes the roster manager
            // save each entry once. The method always returns true with an empty message.
            ts_DataDienstplanEintrag[] distinctShifts = shifts.Distinct().ToArray();
            m_rosterManager.Save(distinctShifts);
            return true;
        }
         
        private bool SaveCastData(out string msgCast)
        {
            bool succes = true;
            msgCast = "";
            string msg; 
            // Every row is saved, including unchanged ones. A failing row does not stop the loop,
            // and &= keeps any failure.
            foreach (ts_DataBesetzungData cast in m_cast)
            {
                succes &= cast.Save(out msg);
                // Non-empty messages are appended through Add with a newline separator.
                if (!string.IsNullOrEmpty(msg)) msgCast = msgCast.Add(msg, Environment.NewLine);
            }
            return succes;
        }

        private bool DoDelete(out string deleteMsg)
        {
            deleteMsg = string.Empty;
            bool saveSuccess = true;
            if (TimeItemsDeleted)
            {
                // Walks the queue backwards. Rows with IsNew set are not deleted; they are only
                // dropped when the queue is cleared.
                for (int i = m_castToDelete.Count - 1; i >= 0; i--)
                {
                    if (!m_castToDelete[i].IsNew)
                    {
                        try
                        {
                            if (!m_castToDelete[i].Delete())
                            {
                                saveSuccess = false;
                                deleteMsg.Add(string.Format(
                                    Resources.BedarfsPlanManager_DeletOfCastFailedMessage,
                                    m_castToDelete[i].ToString(null, null)), Environment.NewLine);
                            }
                        }
                        catch (NoUserRightsException noUserRightsException)
                        {
                            saveSuccess = false;
                            deleteMsg.Add(string.Format(
                                    Resources.BedarfsPlanManager_DeleteFailedNoUserRightsMessage,
                                    m_castToDelete[i].Value, 
                                    m_castToDelete[i].RolleId, 
                                    noUserRightsException.Message), Environment.NewLine);
                        }
                    }
                }
                // The queue is cleared even after failures, so failed deletes are not tried again
                // on the next save.
                m_castToDelete = null;
            }
            return saveSuccess;
        }
        
        private bool DeleteWorkShifts(out string msgDel)
        {
            bool succes = true;
            msgDel = "";
            if (m_shiftsToDelete == null) return succes;
            string msg;
            foreach (ts_DataDienstplanEintrag shift in m_shiftsToDelete)
            {
                // Saving a cleared or newly filled entry writes its current times. A failure does
                // not stop the remaining entries.
                succes &= shift.Save(out msg);
                msgDel.Add(msg, Environment.NewLine);
            }
            return succes;
        }

        /// <summary>
        /// Speichern der gesammelten Änderungen 
        /// - Verwaltung von Datensätzen die in der Tabelle hinzugefügt worden sind (Geht zu ts_DataBesetzungData)
        /// - Verwaltung von Datensätzen die in der Tabelle entfernt worden sind (Geht an ts_DataBesetzungData)
        /// - Verwaltung von Änderungen der Arbeitsschichten (Geht an ts_DataDienstplanEintrag)
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool SaveAll(out string msg)
        {
            // The single & in &= evaluates every step, so all four parts run even after an earlier
            // one fails.
            msg = "";
            bool success = true;
            string msgCast;
            // Order: cast rows are saved first, then removed cast rows are deleted, then changed
            // shifts and queued roster entries are saved.
            success &= SaveCastData(out msgCast);
            string msgDel;
            success &= DoDelete(out msgDel);
            string msgSave;
            success &= SaveChangedShifts(out msgSave);
            string msgSaveNew;
            success &= DeleteWorkShifts(out msgSaveNew);
            if (!success)
                msg = msgCast + Environment.NewLine + msgDel + Environment.NewLine + msgSave;
            return success;
        }

        /// <summary>
        /// Nächstgelegene Schicht aus der Liste
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static WorkShift GetNearestShift(DateTime start, DateTime end, IEnumerable<WorkShift> shifts)
        {
            // With no shifts the result is null. Every shift needs Start and End values.
            WorkShift ret = null;
            double prevDiff = 0;
            foreach (WorkShift ws in shifts)
            {
                double startDiff = (start - ws.Start.Value).TotalHours;
                double endDiff = (end - ws.End.Value).TotalHours;
                // Uses whichever end differs less. If the new start lies after the shift's start,
                // the end difference is used instead.
                double diff = Math.Abs(startDiff) < Math.Abs(endDiff) ? startDiff : endDiff;
                // Diff auch noch die Richtung
                if (startDiff > 0) diff = endDiff;
                // Example: range 09:00–12:00. Shift A 08:00–16:00 has startDiff 1 > 0, so diff is
                // -4. Shift B 10:00–14:00 has diff -1, and B is returned because 1 < 4.
                if (ret == null || prevDiff == 0 || Math.Abs(diff) < Math.Abs(prevDiff))
                {
                    prevDiff = diff;
                    ret = ws;
                }
            }
            return ret;
        }

        public void DeleteCast(ts_DataBesetzungData data)
        {
            // Removing the row from m_cast keeps SaveCastData from writing it and removes its
            // hours from GetPlanedTime.
            m_cast.Remove(data);
            if (m_castToDelete == null) m_castToDelete = new List<ts_DataBesetzungData>();
            m_castToDelete.Add(data);
        }

        /// <summary>
        /// Anpassung der Anzahl der Arbeiter und Zeitspanne für eine Aufgabe vorgenommen in der Planung
        /// </summary>
        public void ReloadTasks(Zeitraum period)
        {
            // A null group list loads the tasks of every group for the period.
            m_tasks = new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection, period, (IEnumerable<ts_DataABGruppe>)null);
            // m_stages is null only before the activities are loaded. In that case the tasks stay
            // unfiltered.
            if (m_stages != null) 
            {
                // Die Aufgaben auf die Bühnen filtern
                m_tasks =
                    from t in m_tasks
                    where m_stages.Contains(t.Auff.Buehne) || t.Auff.AuffTyp.Category == ts_Category.DailyActivity
                    select t;
            }
            //  Nicht verknüpfte Aufgaben. (Auch Tagesaufgaben und Aufgaben anderer zu verknüpfen.)
            m_unboundTasks = ts_DataAuffTechAufgabe_C.GetUnboundTasksByPeriod(period);
        }

        public void DeleteWorkShift(WorkShift shift)
        {
            // The shift is cleared first. Saving its roster entry later in DeleteWorkShifts writes
            // the cleared state.
            shift.ClearShift();
            if (m_shiftsToDelete == null) m_shiftsToDelete = new List<ts_DataDienstplanEintrag>();
            m_shiftsToDelete.Add(shift.DailyEntry);
        }

        public void SplitCastData(ts_DataBesetzungData data, int leftMinutes, int rightMinutes)
        {
            // The new row goes into m_cast and is saved with the others.
            ts_DataBesetzungData newCast = GetNewCastData();
            newCast.Agency = data.Agency;
            newCast.Auff = data.Auff;
            if (data.BesetzungStd != null)
                newCast.BesetzungStd = data.BesetzungStd;
            newCast.CastStatus = data.CastStatus;
            newCast.ContractDate = data.ContractDate;
            // The end offset is copied before the original row is shortened, so the new row keeps
            // the old end. Example: both offsets 0, left 120, right 60. The new row gets start
            // offset 120 and end offset 0, and the original row gets end offset -60.
            newCast.EndOffsetMinutes = data.EndOffsetMinutes;
            newCast.StartOffsetMinutes = data.StartOffsetMinutes + leftMinutes;
            newCast.Task = data.Task;
            data.EndOffsetMinutes = data.EndOffsetMinutes - rightMinutes;
            newCast.Person = data.Person;
            newCast.RolleId = data.RolleId;
        }

        public double GetTimeToGo(ts_DataAuffTechAufgabe task)
        {
            // Zeit auf die der Task auskommen muss:
            double taskTime = (task.EndWithOffset - task.StartWithOffset).TotalHours * task.ArbeiterAnzahl;
            return taskTime - GetPlanedTime(task);
        }

        public double GetPlanedTime(ts_DataAuffTechAufgabe task)
        {
            double planedTime = 0;
            // Only rows still in m_cast count, so queued deletions are excluded and unsaved new
            // rows are included.
            var castData = from cast in m_cast
                           where cast.Task == task
                           select cast;
            foreach (var cast in castData)
            {
                planedTime += (cast.EndWithOffset - cast.StartWithOffset).TotalHours;
            }
            return planedTime;
        }

        public bool ConfigureABGroupVisibility()
        {
            // Without a loaded roster manager and department no dialog is shown.
            if ((m_rosterManager == null) || (m_rosterManager.Department == null)) return false;
            using (frmArbeitsbereicheSichtbarkeit f = new frmArbeitsbereicheSichtbarkeit(m_rosterManager.Department))
            {
                // True only when the user confirms with OK.
                return f.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
        }

        public bool ConfigureStageVisibility()
        {
            if ((m_rosterManager == null) || (m_rosterManager.Department == null)) return false;
            using (frmBuehnenSichtbarkeit f = new frmBuehnenSichtbarkeit(m_rosterManager.Department, true))
            {
                return f.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
        }

        public event ValidationErrorEventHandler ValidationError;
        private void m_rosterManager_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Shows the reported objects in a modal dialog before the event goes on to the
            // subscribers, who receive the original sender.
            ctrlCheckObjects ctrl = new ctrlCheckObjects(e.List);
            ctrl.Caption = Resources.WorkSchedule_WorkTimeCycleVerification_Caption;
            ctrl.Description = Resources.WorkSchedule_WorkTimeCycleVerification_Description;
            frmTaskDialogLayout f = new frmTaskDialogLayout(ctrl);
            f.ShowDialog();
            if (ValidationError != null)
                ValidationError(sender, e);
        }

        /// <summary>
        /// Liest alle relevanten Tabellen und prüft ob dieser Arbeitsplan geladen werden darf.
        /// </summary>
        /// <returns></returns>
        public bool ReadPermissions()
        {
            // False before LoadData, when no groups or productions are left, or when the current
            // user has no department. Checking m_groups enumerates its lazy task filter.
            if (m_cast == null) return false;
            if (m_department == null) return false;
            if (m_groups == null || !m_groups.Any()) return false;
            if (m_productions == null || !m_productions.Any()) return false;
            if (ts_evt.BasicCache.DepartmentOfCurrentUser.Count == 0) return false;
            return true;
        }
    }
}
