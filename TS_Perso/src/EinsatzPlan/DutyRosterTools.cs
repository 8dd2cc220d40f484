/*
 * Helpers for duty roster entries. They pick a status icon for an entry's times, write start/end
 * times or a working-time type into one of three shift slots, and pack a view period into a byte
 * and back. They also list an entry's breaks and export duties as iCalendar data, either mailed
 * per person or written to a file. HolidayBalancePair pairs a holiday entry with a balance entry,
 * falls back to forward strings when an entry is missing, and derives a signed count from which
 * side has text.
 */
namespace Jalbeno.Perso.EinsatzPlan {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;

    using Jalbeno.Core;
    using Jalbeno.Core.Calendar;
    using Jalbeno.Core.FieldConverter;
    using Jalbeno.Core.Interfaces;
    using Jalbeno.Core.InversionOfControl;
    using Jalbeno.Core.Mailing;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Converter.Interfaces;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Mail;
    using Jalbeno.Framework.Tools;

    public static class DutyRosterTools {
        /// <summary>
        /// Returns the Manual icon when hours are not calculated automatically, NoBreak when they
        /// are calculated without a pause, and otherwise null, meaning no icon.
        /// </summary>
        public static Image GetTimeImage(ts_DataDienstplanEintrag entry) {
            if (!entry.AzBerechnen) {
                return ImageResources.Manual;
            }
            else {
                if (entry.NoPause) return ImageResources.NoBreak;
                else return null;
            }
        }

        /// <summary>
        /// A null cl returns false without touching dpe; any value other than the three shift cases
        /// also leaves dpe unchanged and returns false. Hours are recalculated after every write,
        /// even when the times were already equal.
        /// </summary>
        public static bool ApplyTimes(ts_DataDienstplanEintrag dpe, Zeitraum times, ts_Schicht? cl) {
            bool changed = false;
            if (!cl.HasValue) return false;
            switch (cl.Value) {
                case ts_Schicht.Schicht1:
                    // The comparison must run before the assignments below; done afterwards it
                    // would always report no change.
                    changed = dpe.V1 != times.Start || dpe.B1 != times.End;
                    dpe.V1 = times.Start;
                    dpe.B1 = times.End;
                    dpe.BerechneStunden();
                    break;
                case ts_Schicht.Schicht2:
                    changed = dpe.V2 != times.Start || dpe.B2 != times.End;
                    dpe.V2 = times.Start;
                    dpe.B2 = times.End;
                    dpe.BerechneStunden();
                    break;
                case ts_Schicht.Schicht3:
                    changed = dpe.V3 != times.Start || dpe.B3 != times.End;
                    dpe.V3 = times.Start;
                    dpe.B3 = times.End;
                    dpe.BerechneStunden();
                    break;
            }
            return changed;
        }

        /// <summary>
        /// Returns true for every non-null cl, whether or not any value actually changed.
        /// </summary>
        public static bool ApplyShift(ts_DataDienstplanEintrag dpe, ts_DataAZTypen azt, ts_Schicht? cl) {
            if (!cl.HasValue) return false;
            // A type number of zero clears the slot first, but execution still continues and
            // applies azt below.
            if (azt.AZTNr == 0)
                dpe.DeleteShift(cl.Value);
            DateTime? v;
            DateTime? b;
            // A single working time is copied straight into the slot together with the type's
            // display colours; otherwise the entry's per-slot template method applies the type.
            // The v.Value and b.Value reads rely on both being set whenever this returns true.
            if (azt.IsSingleArbeitszeit(out v, out b)) {
                switch (cl.Value) {
                    case ts_Schicht.Schicht1:
                        dpe.V1 = v.Value;
                        dpe.B1 = b.Value;
                        dpe.BackColor1 = azt.BackColorDisplay;
                        dpe.ForeColor1 = azt.ForeColorDisplay;
                        break;
                    case ts_Schicht.Schicht2:
                        dpe.V2 = v.Value;
                        dpe.B2 = b.Value;
                        dpe.BackColor2 = azt.BackColorDisplay;
                        dpe.ForeColor2 = azt.ForeColorDisplay;
                        break;
                    case ts_Schicht.Schicht3:
                        dpe.V3 = v.Value;
                        dpe.B3 = b.Value;
                        dpe.BackColor3 = azt.BackColorDisplay;
                        dpe.ForeColor3 = azt.ForeColorDisplay;
                        break;
                }
                // NoPause is taken from the type's default for any slot. The type's remark is
                // copied only when the entry has none, so an existing remark is kept.
                dpe.NoPause = azt.NoPauseDefault;
                if (dpe.Bemerkung == string.Empty && azt.AztBemerkung != string.Empty) {
                    dpe.Bemerkung = azt.AztBemerkung;
                }
            }
            else {
                switch (cl.Value) {
                    case ts_Schicht.Schicht1:
                        dpe.ApplyTemplateForAzt1(azt);
                        break;
                    case ts_Schicht.Schicht2:
                        dpe.ApplyTemplateForAzt2(azt);
                        break;
                    case ts_Schicht.Schicht3:
                        dpe.ApplyTemplateForAzt3(azt);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// The low six bits hold the length (0–63), bit 6 marks weeks and bit 7 months; weeks are
        /// checked first, so a byte with both flags counts as weeks. Example: 68 has bit 6 set and
        /// 68 &amp; 63 = 4, giving four weeks. Without either flag the byte is read as a plain day
        /// count: 5 gives OneWeek, 10 gives FourWeeks.
        /// </summary>
        public static DutyRosterViewPeriod ConvertByteToDutyRosterViewPeriod(this byte days) {
            var length = (byte)(days & 63);  // 0011 1111
            if ((days & 64) == 64) {   // 0100 0000
                return DutyRosterViewPeriod.Create(length, DutyRosterViewPeriodUnit.Week);
            }
            if ((days & 128) == 128) { // 1000 0000
                return DutyRosterViewPeriod.Create(length, DutyRosterViewPeriodUnit.Month);
            }
            if (length <= 7) {
                return DutyRosterViewPeriod.OneWeek;
            }
            return DutyRosterViewPeriod.FourWeeks;
        }

        /// <summary>
        /// The decoder above reads only bits 6 and 7 as the unit and the low six bits as the
        /// length, so a length of 64 or more would spill into the unit bits when ORed here.
        /// </summary>
        public static byte ConvertDutyRosterViewPeriodToByte(this DutyRosterViewPeriod period) {
            var result = (byte)period.Unit;
            result |= period.Length;
            return result;
        }

        /// <summary>
        /// Entries without working time yield an empty sequence. Otherwise the shift data is split
        /// into work blocks using the contract type's parameters and the NoPause flag, and the
        /// breaks of all blocks are flattened into one sequence.
        /// </summary>
        public static IEnumerable<Zeitraum> GetBreaks(IDataDienstplanEintrag entry) {
            if (!entry.HasArbeitszeit()) {
                return Enumerable.Empty<Zeitraum>();
            }
            var shifts = ts_DataDienstplanEintrag.GetShiftData(entry);
            List<ts_DataDienstplanEintrag.WorkTimeBlock> contractWorkTime = ts_DataDienstplanEintrag.GetWorkBlocks(entry.Vertrag.ContractType.PersoParameter, shifts, entry.NoPause);
            return contractWorkTime.SelectMany(wtb => wtb.Breaks);
        }

        public static void SendICalenderToPersons(MailInformation mailInformation, IEnumerable<ts_DataDienstplanEintrag> entries, Zeitraum period) {
            Requires.NotNull(mailInformation, "mailInformation");
            Requires.NotNull(entries, "entries");

            var appointmentService = Dependency.Resolve<IAppointmentService>();

            // The templates are captured before the loop because the MailParameter fields are
            // overwritten for each receiver. Without this copy, later receivers would get the
            // first receiver's already evaluated text. After the method returns, the fields hold
            // the last receiver's texts.
            var subjectTemplate = mailInformation.MailParameter.Subject;
            var bodyTemplate = mailInformation.MailParameter.Body;
            var bodyTextTemplate = mailInformation.MailParameter.BodyText;

            // Only receivers flagged for mailing and having a non-empty address get a mail, one
            // per receiver.
            foreach (var receiver in mailInformation.MailReceivers.Where(a => a.IncludeInMailing 
                && !string.IsNullOrEmpty(a.EMailAddress))) {
                // Shifts are taken from every entry whose contract person matches the receiver. A
                // receiver with no matching entries still gets a mail, with a calendar built from
                // an empty shift list.
                IEnumerable<WorkShift> workShift = entries.Where(a => (ts_DataClass)a.Vertrag.Person == (ts_DataClass)receiver.Receiver)
                    .SelectMany(entry => entry.GetWorkShifts());

                // evaluate converterfields
                var converters = new Dictionary<string, Func<Tuple<Zeitraum, ts_DataPersonal>, IConverter>> {
                            { "period.", a => new PeriodConverter(a.Item1) }, 
                            { "person.", a => new ContactConverter(a.Item2) }, 
                };
                // Placeholders prefixed with "period." resolve against the export period, and
                // those prefixed with "person." against the receiver's person record. MoveNext is
                // called once, before any EvaluateString call.
                var converter = new DynamicConverter<Tuple<Zeitraum, ts_DataPersonal>>(
                    Tuple.Create(period, receiver.Receiver), converters: converters);
                converter.MoveNext();

                // The calendar is written into this in-memory stream, which is then attached to
                // the mail as "Dienste.ics".
                var memoryStream = new MemoryStream();
                appointmentService.GetICalender(workShift, memoryStream);

                mailInformation.MailParameter.Subject = converter.EvaluateString(subjectTemplate);
                mailInformation.MailParameter.Body = converter.EvaluateString(bodyTemplate);
                mailInformation.MailParameter.BodyText = converter.EvaluateString(bodyTextTemplate);

                mailInformation.MailParameter.MailerService.SendMailTo(new[] {receiver.EMailAddress}, null, null, mailInformation.MailParameter.Subject,
                    mailInformation.MailParameter.Body, new[] {new AttachmentInfo {Stream = memoryStream, DisplayName = "Dienste.ics"}}, true);
            }
        }

        /// <summary>
        /// Each duty becomes an event whose title is the person's display value, " - ", and the
        /// activity type's short name, produced through IFormattable with that format string.
        /// </summary>
        public static void ExportDutiesToCalendarFile(IEnumerable<ts_DataDienstplanEintrag> duties, ExportDutyRosterToCalendarFileSettings settings) {
            Requires.NotNull(duties, "duties");
            Requires.NotNull(settings, "settings");

            IEnumerable<AppointmentCalendarEventData> eventDataList = duties
                .Select(e => new AppointmentCalendarEventData(e, a => a.Description,
                                                              a => ((ts_DataDienstplanEintrag)a).Vertrag.PersonDisplayValueWithoutContractDescription +
                                                                   " - " + ((IFormattable)a).ToString("activitytype.shortname", null)));
            // File.Create overwrites any existing file at this path. The using block closes the
            // file even if the export throws.
            using (FileStream context = File.Create(settings.FileName)) {
                // The calendar name fills the resource format with the department name and the
                // period, and the busy state becomes the events' transparency.
                ICalendarCreationParameters parameters = new CalendarCreationParameters {
                    CalendarName = string.Format(Jalbeno.Core.Forms.Properties.Resources.DutyRosterTools_ExportDutiesToCalendarFile_CalendarName, settings.Department.Name, settings.Period),
                    CalendarEvents = eventDataList,
                    Transparency = settings.BusyState
                };
                CalendarTools.ExportCalendarData(context, parameters);
            }
        }
    }

    public class HolidayBalancePair {
        public HolidayBalancePair() { }

        public ts_DataDienstplanEintrag Holiday { get; set; }

        public ts_DataDienstplanEintrag Balance { get; set; }

        public string BalanceForward { get; set; }

        public string HolidayForward { get; set; }

        /// <summary>
        /// Without a holiday entry, HolidayForward is returned unchanged. When a name is requested
        /// and the holiday cache has an entry for the date, the name is appended in brackets to the
        /// short date; otherwise only the short date is returned.
        /// </summary>
        public string GetHoliday(bool withHolidayName) {
            if (Holiday != null) {
                ts_DataFeiertag feier = null;
                if (withHolidayName) {
                    ts_evt.BasicCache.Holidays.TryGetValue(Holiday.Datum, out feier);
                }
                if (feier != null) {
                    return Holiday.Datum.ToString("d").AddWithBrackets(feier.Bezeichnung);
                }
                return Holiday.Datum.ToString("d");
            }
            return HolidayForward;
        }

        public string GetHoliday() {
            return GetHoliday(false);
        }

        /// <summary>
        /// Returns the balance entry's short date, or BalanceForward when there is no balance
        /// entry.
        /// </summary>
        public string GetHolidayBalance() {
            if (Balance != null) {
                return Balance.Datum.ToString("d");
            }
            return BalanceForward;
        }

        /// <summary>
        /// Returns -1 when only the balance side has text, 1 when only the holiday side does, and 0
        /// when both or neither do. Example: Holiday null with an empty HolidayForward and Balance
        /// set gives -1.
        /// </summary>
        public int CountValue {
            get {
                if (string.IsNullOrEmpty(GetHoliday()) && !string.IsNullOrEmpty(GetHolidayBalance())) {
                    return -1;
                }
                if (!string.IsNullOrEmpty(GetHoliday()) && string.IsNullOrEmpty(GetHolidayBalance())) {
                    return 1;
                }
                return 0;
            }
        }
    }
}
