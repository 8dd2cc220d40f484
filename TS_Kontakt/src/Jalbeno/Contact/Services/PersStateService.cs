/*
 * Checks a batch of personnel status entries for clashes and reports days already scheduled per
 * category. GetAppointmentOverlappingsCheckObjects runs GetAppointmentOverlappings and hands its
 * result to GetCheckObjects. GetAppointmentOverlappings keeps only absent entries that are not
 * canceled, takes one time span covering them, and loads the casts and other absent statuses
 * inside it. It then builds a dictionary of messages and changed objects for each entry. Each
 * check object saves the entry and its canceled casts on apply, and reverts the entry on reject.
 * No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using ts_DataClass = Jalbeno.DataClasses.ts_DataClass;

namespace Jalbeno.Contact.Services
{
    public class PersStateService : IPersStateService
    {
        /// <summary>
        /// Only entries with at least one hit end up as keys. The cast dictionary is the base, and
        /// messages from the status pass are appended to it. Only Item1 is merged, because the
        /// status pass never fills Item2.
        /// </summary>
        public Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>> GetAppointmentOverlappings(IEnumerable<ts_DataPersStatus> psToCheck)
        {
            // Alle "echten" Termine nehmen und die Einsätze, die in diesem Zeitraum über diese Termine liegen
            var appointments = (from ps in psToCheck where !ps.IsCanceled && ps.StatusTyp != null && ps.StatusTyp.IsAbsent select ps).ToList();
            // Returning early skips both database queries. It also avoids the inverted span
            // GetLongestPeriod would build from an empty input, whose start would be
            // BaseDatePeriod.End and whose end BaseDatePeriod.Start.
            if (!appointments.Any()) return new Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>>();

            // Die Termine, die am weitestem auseinanderliegen (Sowohl x` als auch y`)
            var checkPeriod = this.GetLongestPeriod(appointments);

            // -- Einsätze nehmen, die diese Termine überschneiden
            var dict = this.GetByOverlappingCasts(appointments, checkPeriod);
            // -- Termine nehmen, die sich überschneiden
            var dict2 = this.GetByOverlappingStatusAppointments(appointments, checkPeriod);

            foreach (var item in dict2)
            {
                var list = this.GetOrAddMessageList(dict, item.Key);
                list.Item1.AddRange(item.Value.Item1);
            }
            return dict;
        }

        /// <summary>
        /// Builds a single span from the earliest start to the latest end, so casts and statuses
        /// can each be loaded with one query. Example: entries covering days 3–5 and 10–12 give
        /// days 3–12, which also includes the gap in between.
        /// </summary>
        private Zeitraum GetLongestPeriod(IEnumerable<ts_DataPersStatus> appointments)
        {
            // The seeds come from opposite ends of BaseDatePeriod, so the first entry inside that
            // range replaces them. An entry starting after BaseDatePeriod.End, or ending before
            // BaseDatePeriod.Start, leaves the seed in place, which keeps the result within those
            // bounds.
            var minStart = ts_DateTime.BaseDatePeriod.End;
            var maxEnd = ts_DateTime.BaseDatePeriod.Start;
            foreach (var app in appointments)
            {
                minStart = (minStart < app.Start) ? minStart : app.Start;
                maxEnd = (maxEnd > app.End) ? maxEnd : app.End;
            }
            return new Zeitraum(minStart, maxEnd);
        }

        private Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>> GetByOverlappingStatusAppointments(IList<ts_DataPersStatus> appointments, Zeitraum checkPeriod)
        {
            var dict = new Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>>();
            Requires.NotNull(appointments, "appointments");
            // Loads only absent statuses of the persons being checked, restricted to the shared
            // span. The ids of the checked entries, joined into one string, are passed as NoIds.
            var list = new ts_DataPersStatus_C(ts_evt.aktConnection, new PersStatusFilter
                                                                     {
                                                                         Period = checkPeriod,
                                                                         Persons = appointments.Select(c => c.Person).Distinct(),
                                                                         NoIds = appointments.JoinIdString(n => n.Value),
                                                                         OnlyAbsent = true
                                                                     });
            List<ts_DataPersStatus> overlappingStatuses;
            Tuple<List<Message>, List<ts_DataClass>> tuple;
            foreach (ts_DataPersStatus appointment in appointments)
            {
                // The lambda below captures this copy. Because ToList runs the lambda straight
                // away, every pass matches against its own entry.
                var currentAppointment = appointment;
                // A status counts only if it belongs to the same PersNr and overlaps using
                // PeriodComparisonType.End. Statuses of other persons in the same query are
                // filtered out here.
                overlappingStatuses = list.Where(c => c.PersNr == currentAppointment.PersNr && c.Period.OverlapsWith(currentAppointment.Period, PeriodComparisonType.End)).ToList();
                if (overlappingStatuses.Any())
                {
                    tuple = this.GetOrAddMessageList(dict, appointment);
                    foreach (ts_DataPersStatus overlappingStatus in overlappingStatuses)
                    {
                        if (overlappingStatus.Period.OverlapsWith(appointment.Period, PeriodComparisonType.End))
                        {
                            // One warning is added for each overlapping status, showing its label,
                            // its plan status and its display period.
                            tuple.Item1.Add(new Message(MessageType.Warning, string.Format(Resources.PersStatusTimeOverlap_MessageFormat, overlappingStatus.StatusBez, overlappingStatus.StatusStatus.ConvertToString(), overlappingStatus.DisplayPeriod)));
                        }
                        else
                        {
                            tuple.Item1.Add(new Message(MessageType.Info, string.Format(Resources.PersStatusDateOverlap_MessageFormat, overlappingStatus.StatusBez, overlappingStatus.StatusStatus.ConvertToString(), overlappingStatus.DisplayPeriod)));
                        }
                    }
                }
            }
            return dict;
        }

        private Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>> GetByOverlappingCasts(IList<ts_DataPersStatus> statusCheckList, Zeitraum checkPeriod)
        {
            var dict = new Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>>();
            // The collection is created once, here. The orderby is re-run each time the query is
            // enumerated inside the loop, so every entry's cast messages come out in start order.
            // Every pass sees the same cast instances.
            var casts = from c in new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter
                                                                                        {
                                                                                            Period = checkPeriod,
                                                                                            Persons = statusCheckList.Select(c => c.Person).Distinct()
                                                                                        })
                             orderby c.Start
                             select c;
            List<ts_DataBesetzungData> list;
            Tuple<List<Message>, List<ts_DataClass>> tuple;
            foreach (ts_DataPersStatus status in statusCheckList)
            {
                var currentStatus = status;
                // Casts are matched per entry by PersNr and by end-based overlap. A cast that
                // overlaps two checked entries is therefore handled for each of them.
                list = casts.Where(c => c.PersNr == currentStatus.PersNr && c.Period.OverlapsWith(currentStatus.Period, PeriodComparisonType.End)).ToList();
                if (list.Any())
                {
                    tuple = this.GetOrAddMessageList(dict, status);
                    foreach (ts_DataBesetzungData cast in list)
                    {
                        Zeitraum period = cast.Period;
                        
                        if (period.OverlapsWith(status.Period, PeriodComparisonType.End))
                        {
                            // Whether an overlapping cast is canceled or only warned about depends
                            // on the setting of the entry's status type.
                            if (status.StatusTyp.PersStatusTypSettings.CancelOverlappingCast)
                            {
                                // The cast is only marked canceled in memory. It is saved only
                                // when the check object is applied.
                                cast.IsCanceled = true;
                                if (status.StatusTyp.PersStatusTypSettings.CancelOverlappingCastCreditable)
                                {
                                    // This clears the creditable value of the cancelled cast only
                                    // when the status type asks for it.
                                    cast.CreditableValue = null;
                                }
                                // Adding the cast to Item2 is what lets ChkItemOnPerformApply save
                                // it. A cast matched by two entries lands in both lists and is
                                // saved once per applied entry.
                                tuple.Item2.Add(cast);
                                tuple.Item1.Add(new Message(MessageType.Info, string.Format(Resources.PersStateService_GetByOverlapingCasts_CancleCast, cast.Auff.Titel, cast.BesetzungStd.RolleKurz, cast.Period.PrettyPrint(string.Empty))));
                            }
                            else
                            {
                                // When canceling is disabled, a warning is raised instead. That
                                // warning makes GetCheckObjects uncheck the entry by default.
                                tuple.Item1.Add(new Message(MessageType.Warning, string.Format(Resources.PersStatusTimeOverlapCast_MessageFormat, cast.Auff.Titel, cast.BesetzungStd.RolleKurz, cast.Period.PrettyPrint(string.Empty))));
                            }
                        }
                        else
                        {
                            tuple.Item1.Add(new Message(MessageType.Info, string.Format(Resources.PersStatusDateOverlapCast_MessageFormat, cast.Auff.Titel, cast.BesetzungStd.RolleKurz, cast.Period.PrettyPrint(string.Empty))));
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Returns the single tuple for the entry, creating an empty pair of lists on first use.
        /// This lets messages from several passes collect under one key.
        /// </summary>
        private Tuple<List<Message>, List<ts_DataClass>> GetOrAddMessageList(Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>> dict, ts_DataPersStatus appointment)
        {
            Tuple<List<Message>, List<ts_DataClass>> tuple;
            if (!dict.TryGetValue(appointment, out tuple))
            {
                tuple = Tuple.Create<List<Message>, List<ts_DataClass>>(new List<Message>(), new List<ts_DataClass>());
                dict.Add(appointment, tuple);
            }
            return tuple;
        }

        /// <summary>
        /// Creates one check object per dictionary key. It carries the entry together with its
        /// changed objects, a header built from the person's name, category, plan status and
        /// period, and the entry's messages.
        /// </summary>
        public IList<ICheckObjects> GetCheckObjects(Dictionary<ts_DataPersStatus, Tuple<List<Message>, List<ts_DataClass>>> dict)
        {
            Func<ts_DataPersStatus, string> getHeader = (ts_DataPersStatus app) => string.Format(Resources.PersStateService_GetCheckObjects_OverlappingAppointmentsDialog_Header, new object[]
            {
                app.Person.Fullname,
                app.Category,
                app.StatusStatus.ConvertToString(),
                app.DisplayPeriod
            });
            var list = new List<ICheckObjects>(dict.Count);
            foreach (var item in dict)
            {
                var checkObject = new CheckObject<Tuple<ts_DataPersStatus, List<ts_DataClass>>>(Tuple.Create(item.Key, item.Value.Item2), getHeader(item.Key), true)
                {
                    Messages = item.Value.Item1,
                    TrueText = Resources.PersStateService_GetCheckObjects_save,
                    FalseText = Resources.PersStateService_GetCheckObjects_cancle
                };
                checkObject.PerformApply += this.ChkItemOnPerformApply;
                checkObject.PerformReject += this.ChkItemOnPerformReject;
                // Objects start checked. Any warning or critical message unchecks them, so an
                // entry with only info messages, such as a canceled cast, is selected to be saved
                // by default.
                if (checkObject.Messages.Any(m => m.Type.EqualsAny(MessageType.Warning, MessageType.Critical)))
                {
                    checkObject.Checked = false;
                }
                list.Add(checkObject);
            }
            return list;
        }

        public IList<ICheckObjects> GetAppointmentOverlappingsCheckObjects(IEnumerable<ts_DataPersStatus> psToCheck)
        {
            return this.GetCheckObjects(this.GetAppointmentOverlappings(psToCheck));
        }

        /// <summary>
        /// Only an entry that already exists has stored values to return to, so a new entry is left
        /// as it is. Casts in Item2 are not touched and keep their in-memory cancel flag.
        /// </summary>
        private bool ChkItemOnPerformReject(object sender, PerformActionEventArgs<Tuple<ts_DataPersStatus, List<ts_DataClass>>> performActionEventArgs)
        {
            if (!performActionEventArgs.Data.Item1.IsNew)
            {
                performActionEventArgs.Data.Item1.RejectChanges();
            }
            return true;
        }

        /// <summary>
        /// The status entry is saved first, then each cast it canceled. The method always reports
        /// success.
        /// </summary>
        private bool ChkItemOnPerformApply(object sender, PerformActionEventArgs<Tuple<ts_DataPersStatus, List<ts_DataClass>>> performActionEventArgs)
        {
            performActionEventArgs.Data.Item1.Save();
            foreach (var canceledCast in performActionEventArgs.Data.Item2)
            {
                canceledCast.Save();
            }
            return true;
        }

        /// <summary>
        /// Adds up the Days of entries with the same StatusArt for the same person whose plan
        /// status ranks below Beworben. Entries ending by the date count in full. Entries that
        /// started on or before the date and run past it count only partly.
        /// </summary>
        public double GetScheduledDayUntilByCategory(IEnumerable<ts_DataPersStatus> allPersStates, ts_DataPersStatus state, DateTime date)
        {
            // Selektiere alle Statusänderungen mit der gleichen Kategorie für den gleichen Mitarbeiter die nicht in einem Bewerberstatus geplant sind.
            Requires.NotNullOrNullElements(allPersStates, "allPersStates");
            // The filter on Beworben depends on the order of the enum members, because lower
            // values count as planned.
            var allForCategeory = allPersStates.Where(ps => ps.StatusTyp.StatusArt == state.StatusTyp.StatusArt
                                                            && ps.PersNr == state.PersNr
                                                            && ps.StatusStatus < ts_DataPersPlanStatus.Beworben)
                                               .ToList();

            // Ermittle alle Tage die schon voll verplant sind, also die, bei den der Enddatum für dieses Datum und Anzahl der Tage mitzählen:
            var persStatesWithEndBefore = allForCategeory.Where(ps => ps.End <= date);

            // Alle, die bis date starten und nach date enden:
            var persStatesStartBeforeEndHereHere = allForCategeory.Where(ps => ps.Start.Date <= date && ps.End > date);

            // Example of a running entry: Days 5 with End four days after the date gives
            // diffDaysInc 4, so it contributes 5 − 3 = 2. When End is at most one day after the
            // date, the full Days value counts. Days is truncated toward zero.
            return persStatesWithEndBefore.Sum(ps => ps.Days)
                   + persStatesStartBeforeEndHereHere.Sum(ps =>
                   {
                       var d = ps.Days;
                       var diffDaysInc = (ps.End - date).Days;
                       if (diffDaysInc > 1)
                       {
                           d -= diffDaysInc - 1;
                       }
                       return d;
                   });
        }
    }
}
