/*
 * GetPossibleCastDate loads three things through ts_evt.aktConnection: the person's basic cast,
 * the activities the person is already cast in, and the period's activities. It then matches them
 * in memory and wraps each hit in the private PossibleCastDate, an IAppointment for calendar
 * display. For each activity, the basic cast list is tested against the activity's production and
 * season.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// The activities a person might be cast in (ctrlPersStatus' "basic cast activities"): those of a
    /// period whose production has the person in its basic cast for the season of the activity, not
    /// cancelled, and in which the person is not cast yet.
    /// </summary>
    public static class PossibleCastDates
    {
        public static IEnumerable<IAppointment> GetPossibleCastDate(ts_DataPersonal person, Zeitraum period)
        {
            TsDBA connection = ts_evt.aktConnection;
            List<ts_DataBesetzungStdSoli> basicCast = new ts_DataBesetzungStdSoli_C(connection, new BasicCastFilter { Person = person }).ToList();
            // With no basic cast entry nothing can match, so the cast and activity queries are
            // skipped.
            if (basicCast.Count == 0)
                return new IAppointment[0];

            // These are the numbers of the activities the person is cast in during the period,
            // covers included. The set gives a constant-time lookup in the loop below.
            HashSet<int> cast = new HashSet<int>(new ts_DataBesetzungData_C(connection, new CastFilter { Period = period, Person = person, WithCover = true }).Select(c => c.AuffNr));
            var result = new List<IAppointment>();
            var activities = new ts_DataAuff_C(connection, new ActivityFilter(period) { WithCanceled = false });
            foreach (ts_DataAuff activity in activities.Where(a => !cast.Contains(a.AuffNr)))
            {
                // An activity outside every season is checked against the season object from
                // GetSeasonNull, so the basic cast test always gets a season.
                ts_DataSpielzeit season = ts_DataSpielzeit_C.GetSeasonFromDate(activity.Start) ?? ts_DataSpielzeit_C.GetSeasonNull();
                // Every basic cast entry for the activity's production and season counts. Their
                // roles go into one appointment, so a person with two roles in a production gets
                // one entry per activity, not two.
                List<ts_DataBesetzungStdSoli> roles = basicCast.Where(b => b.IsBasicCastOfProductionInSeason(activity.Snr, season)).ToList();
                if (roles.Count > 0)
                    result.Add(new PossibleCastDate(activity, roles.Select(r => r.Rolle)));
            }
            return result;
        }

        /// <summary>An activity the person might be cast in, with the roles of the basic cast.</summary>
        private class PossibleCastDate : IAppointment
        {
            private readonly ts_DataAuff m_activity;
            private readonly string m_roles;

            public PossibleCastDate(ts_DataAuff activity, IEnumerable<string> roles)
            {
                m_activity = activity;
                // Roles are joined once here with duplicates removed, so Romeo, Romeo, Tybalt
                // becomes "Romeo, Tybalt".
                m_roles = string.Join(", ", roles.Distinct());
            }

            public string Key
            {
                // The prefix sets these keys apart from a bare activity number; for example,
                // activity 4711 gives "PossibleCast4711".
                get { return "PossibleCast" + m_activity.AuffNr; }
            }

            public DateTime Start
            {
                get { return m_activity.Start; }
            }

            public DateTime End
            {
                get { return m_activity.End; }
            }

            public eAppStatus AppStatus
            {
                // Always tentative and drawn in grey on white smoke, since the person is not cast
                // yet.
                get { return eAppStatus.Tentative; }
            }

            public BackAndForeColor Colors
            {
                get { return new BackAndForeColor(Color.WhiteSmoke, Color.Gray); }
            }

            public bool Highlight
            {
                get { return false; }
            }

            public string AppointmentSubject
            {
                get { return m_activity.Titel + " (" + m_roles + ")"; }
            }

            public string Description
            {
                get { return null; }
            }

            public string ToString(string format, IFormatProvider formatProvider)
            {
                // The format and provider are ignored; both overloads return the subject, such as
                // "Title (Romeo, Tybalt)".
                return AppointmentSubject;
            }

            public override string ToString()
            {
                return AppointmentSubject;
            }
        }
    }
}
