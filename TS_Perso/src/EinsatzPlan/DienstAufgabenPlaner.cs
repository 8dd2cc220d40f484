/*
 * Plans and removes task assignments (casts) for one contract's person on one day. A constructor
 * sets the day's period and, when built from a duty roster entry, the shift periods. LoadData must
 * run before planning because it fills two lists: castable duties, which are the tasks of
 * activities lying inside a shift, and casted duties, which are the casts the person already
 * holds. PlanDuty saves a new cast and RemoveDuty deletes one, and both go through
 * UpdateInternalList to keep the two lists in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.C5;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan {
    public class DienstAufgabenPlaner {
        #region Felder
        /// <summary>
        /// Duties that already hold a saved cast for the person. These can include activities
        /// outside every shift, which is what RemoveOrphanedDuties looks for.
        /// </summary>
        private readonly HashedArrayList<PerformanceDuty> m_castedDuties;
        private readonly HashedArrayList<PerformanceDuty> m_castableDuties;
        private readonly ts_DataPersonal m_person;
        /// <summary>
        /// Stays empty when built from contract and day alone. In that case LoadData finds no
        /// castable duties, because Any over an empty array is false.
        /// </summary>
        private readonly Zeitraum[] m_shiftPeriods;
        private ts_DataBesetzungData_C m_castDal;
        private readonly Zeitraum m_period;
        private readonly ts_DataPersContract m_contract;
        #endregion

        #region Konstruktoren
        public DienstAufgabenPlaner(ts_DataPersContract contract, DateTime day) {
            m_castableDuties = new HashedArrayList<PerformanceDuty>();
            m_castedDuties = new HashedArrayList<PerformanceDuty>();
            m_contract = contract;
            // The period runs from the day to the following day shifted by
            // DispoTools.DayStartOffset.
            m_period = new Zeitraum(day, day.AddDays(1).Add(DispoTools.DayStartOffset));
            m_shiftPeriods = new Zeitraum[0];

            m_person = m_contract.Person;
        }

        public DienstAufgabenPlaner(ts_DataDienstplanEintrag dutyRosterEntry)
            : this(dutyRosterEntry.Vertrag, dutyRosterEntry.Datum) {
            var shiftPeriods = new[] {
                dutyRosterEntry.GetPeriodOfShift(ts_Schicht.Schicht1), // Order is important (enum sequence)
                dutyRosterEntry.GetPeriodOfShift(ts_Schicht.Schicht2),
                dutyRosterEntry.GetPeriodOfShift(ts_Schicht.Schicht3)
            };

            // Shifts without a period are dropped, and the rest keep their Schicht1 to Schicht3
            // order.
            m_shiftPeriods = shiftPeriods.Where(s => s.HasValue)
                                         .Select(s => s.Value)
                                         .ToArray();
        }
        #endregion

        #region public Methoden

        /// <summary>
        /// Iterates a copy of the casted list, so RemoveDuty can remove entries from m_castedDuties
        /// during the loop.
        /// </summary>
        public void RemoveAllDuties() {
            var duties = GetRemovableDuties();
            foreach (PerformanceDuty duty in duties) {
                RemoveDuty(duty);
            }
        }

        public List<PerformanceDuty> GetAvailableDuties() {
            // Except compares by PerformanceDuty equality and yields each duty only once.
            return m_castableDuties.Except(m_castedDuties).ToList();
        }

        public List<PerformanceDuty> GetRemovableDuties() {
            return m_castedDuties.ToList();
        }

        public void LoadData() {
            // Keeps only activities whose whole period lies inside the day's period.
            List<ts_DataAuff> activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(m_period)).Where(a => m_period.ContainsPeriod(a.Period)).ToList();
            // Only groups where the user may write activity tasks in the Perso module limit which
            // casts are loaded.
            var userGroups = ts_evt.Security.User.UserGroups.Where(u => u.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.ActivityTasks && u.Schreiben == GroupRight.Allow && u.Gruppe.Modul == ts_Module.Perso).Select(u => u.Gruppe);
            var activitiescast = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter { Activities = activities, Person = m_person, Groups = userGroups });

            // Load tasks
            var tasks = new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection, activities);
            var tasksLookUp = tasks.ToDictionary(t => t.AuffTechAufgabeID);
            ts_DataAuffTechAufgabe value;

            #region Shift iteration
            Zeitraum[] shiftPeriods = m_shiftPeriods;
            #endregion

            // Builds one duty for each task of each activity that lies fully inside some shift.
            // The duty is paired with that task's first existing cast, or with null when there is
            // none.
            var privateCastableDuties = from activity in activities.Select(activity => new { activity, activity.Period })
                                        where shiftPeriods.Any(sp => sp.ContainsPeriod(activity.Period)) // Only show duties from activities that are within the period of the shifts
                                        from task in tasks
                                        where task.AuffNr == activity.activity.AuffNr
                                        let cast = activitiescast.FirstOrDefault(ac => ac.AuffNr == activity.activity.AuffNr && ac.TaskId == task.AuffTechAufgabeID)
                                        select new PerformanceDuty(activity.activity, task, cast);

            m_castableDuties.Clear();
            m_castableDuties.AddAll(privateCastableDuties);

            // Builds one duty for each loaded cast of an activity. Its task is looked up by TaskId
            // and is null when TaskId is missing or the task was not loaded.
            var privateCastedDuties = from activity in activities
                                      from cast in activitiescast
                                      where cast.AuffNr == activity.AuffNr
                                      select new {
                                          activitycast = new { activity, cast },
                                          task = cast.TaskId != null && tasksLookUp.TryGetValue(cast.TaskId.Value, out value) ? value : null // May be null
                                      } into a
                                      select new PerformanceDuty(a.activitycast.activity, a.task, a.activitycast.cast);
            m_castedDuties.Clear();
            m_castedDuties.AddAll(privateCastedDuties);
        }

        public void PlanDuty(PerformanceDuty pd) {
            // A non-null PlannedDuty means the duty is already planned, so calling this again
            // creates no second cast.
            if (pd.PlannedDuty != null) {// Do nothing, if duty was already registered
                return;
            }

            ts_DataBesetzungData cast = GetNewCast();
            cast.Person = m_person;
            if (pd.Duty.RolleID == 0) {
                cast.RolleId = null; // Set to null, if role of task is 0 (none), because FK constraint would cause an error (there is no role with ID 0)
            } else {
                cast.RolleId = pd.Duty.RolleID;
            }
            cast.Auff = pd.Performance;
            cast.Task = pd.Duty;
            cast.Gesperrt = false;

            string res;
            // When the save fails, the lists and pd stay unchanged.
            if (!cast.Save(out res)) {
                throw new ApplicationException(res);
            }

            UpdateInternalList(pd, cast);

            pd.PlannedDuty = cast;
        }

        public void PlanBestMatchingDuties() {
            ts_DataABGruppe defaultGroup = m_contract.ContractPerso.StdABGruppe;
            if (defaultGroup == null) {
                return;
            }
            var duties = from d in m_castableDuties
                         where d.Duty.ABGruppeID == defaultGroup.ABGruppeId
                         select d;
            // Each duty is planned in turn, so an exception part way through leaves the earlier
            // casts saved.
            PlanDuties(duties);
        }

        public void PlanDuties(IEnumerable<PerformanceDuty> duties) {
            duties.ForEach(PlanDuty);
        }

        public void RemoveOrphanedDuties() {
            // For example, a cast on an activity outside every shift is casted but never castable,
            // so it is removed here.
            var duties = m_castedDuties.Except(m_castableDuties).ToList();
            duties.ForEach(RemoveDuty);
        }

        public void RemoveDuty(PerformanceDuty pd) {
            // Expects PlannedDuty to be set. If Delete returns false, the lists and pd are left as
            // they were.
            if (pd.PlannedDuty.Delete()) {
                UpdateInternalList(pd, null);
                pd.PlannedDuty = null;
            }
        }
        #endregion

        #region Private Methoden
        /// <summary>
        /// A null cast means the duty was removed. The castable entry then loses its cast and the
        /// duty leaves the casted list. A non-null cast updates the matching casted entry, or adds
        /// pd when no entry is there yet.
        /// </summary>
        private void UpdateInternalList(PerformanceDuty pd, ts_DataBesetzungData cast) {
            // The castable instance is updated; the casted list gains the duty when it is planned
            // and loses it when its assignment is removed.
            int indexOfDuty = m_castableDuties.IndexOf(pd);
            if (indexOfDuty >= 0) {
                m_castableDuties[indexOfDuty].PlannedDuty = cast;
            }
            indexOfDuty = m_castedDuties.IndexOf(pd);
            if (cast == null) {
                if (indexOfDuty >= 0) {
                    m_castedDuties.RemoveAt(indexOfDuty);
                }
            } else if (indexOfDuty >= 0) {
                m_castedDuties[indexOfDuty].PlannedDuty = cast;
            } else {
                m_castedDuties.Add(pd);
            }
        }

        private ts_DataBesetzungData GetNewCast() {
            // The data access object is created on the first new cast and reused for later ones.
            if(m_castDal == null) {
                m_castDal = new ts_DataBesetzungData_C(ts_evt.aktConnection, -1);
            }

            return m_castDal.GetNew();
        }
        #endregion
    }
}
