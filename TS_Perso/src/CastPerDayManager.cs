/*
 * Keeps a matrix of cast entries per person and per day for a period, and answers lookups from it.
 * The constructor runs one query through ts_DataBesetzungData_C for the given activities and
 * persons, then files each entry under the person object found in the personal list's dictionary.
 * Refresh clears one person's day and reloads it. GetCast only reads the matrix, so it reflects
 * the last load or refresh.
 */
using System;
using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso
{
    public class CastPerDayManager
    {
        /// <summary>
        /// Built from the person array and the period; GetCast reads its lists, and Refresh writes
        /// into it.
        /// </summary>
        private readonly CastPerDayMatrix m_daten;
        /// <summary>
        /// Kept so that an entry's PersNr can be mapped back to the person object that the matrix
        /// uses as its key.
        /// </summary>
        private readonly ts_DataList<ts_DataPersonal> m_personal;

        public CastPerDayManager(Zeitraum period, [NotNull] IList<ts_DataAuff> activities, [NotNull] ts_DataList<ts_DataPersonal> personal)
        {
            Requires.NotNull(personal, "personal");
            Requires.NotNull(activities, "activities");
            Requires.IsInRangeOfBaseDatePeriod(period, "period");

            m_personal = personal;
            // The matrix is created before the early return, so it exists even when no persons are
            // given.
            m_daten = new CastPerDayMatrix(personal.Array, period);

            // With no persons there is nothing to query, so loading is skipped.
            if (personal.Array.Length == 0)
            {
                return;
            }

            // The filter names only activities and persons, with no dates; each entry's date
            // decides where AddCast files it.
            ts_DataBesetzungData_C data = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter
                            {
                                Activities = activities,
                                Persons = personal
                            });

            foreach (ts_DataBesetzungData d in data)
            {
                // The key is the dictionary's person object, not the raw number. GetCast returns a
                // list per day, so several entries can sit on one day.
                m_daten.AddCast(m_personal.Dictonary[d.PersNr], d.Datum, d);
            }
        }

        /// <summary>
        /// Reloads the cast of one person for one day. It uses the same kind of query as the
        /// constructor, but the filter holds a single Person.
        /// </summary>
        public void Refresh(ts_DataPersonal person, IEnumerable<ts_DataAuff> activities, DateTime day)
        {
            ts_DataBesetzungData_C data = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter
                                                                        {
                                                                            Activities = activities,
                                                                            Person = person
                                                                        });

            // The day is cleared before reloading, so stale entries do not remain. The query
            // itself is not limited to that day, so only entries for that day are added again.
            m_daten.SetCast(person, day, null);

            foreach (var entry in data)
            {
                if (entry.Datum.Date != day.Date)
                {
                    continue;
                }

                // The person is looked up again through PersNr, as in the constructor, rather than
                // taken from the parameter.
                m_daten.AddCast(m_personal.Dictonary[entry.PersNr], entry.Datum, entry);
            }
        }

        /// <summary>
        /// Annotated CanBeNull, so callers must expect null from the matrix.
        /// </summary>
        [CanBeNull]
        public IList<ts_DataBesetzungData> GetCast(ts_DataPersonal person, DateTime day)
        {
            return m_daten.GetCast(person, day);
        }
    }
}
