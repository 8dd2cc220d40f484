/*
 * Computes the daily bonus values of one time account (Zeitkonto) over a period from duty roster
 * entries, picking the calculation by the account's formula. ComputeZulagen walks the days, sends
 * each day's actual entry (or planned entry for SollZeit) to a helper that returns minutes,
 * counts, days or cost unit values, and stores the result per day. It adds the day to the month
 * sum when the date lies in the settlement period (or a working time model period) and to the
 * weekly sum when it is visible. Some formulas carry counters across days: a weekly counter reset
 * on Mondays and m_forwardBonussums, passed by ref. Most minute helpers rest on
 * GetOverlapsMinutes, which intersects the entry's shifts with a time window and subtracts the
 * breaks inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Tools.FeierTage;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Core.DataModel;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Rapport
{
  /// <summary>
  /// Rapport Zulagen Taeglich
  /// </summary>
  public class RapportFormelZulagenTaeglich : RapportFormeln
  {
    /// <summary>
    /// Keeps the values the base class does not take. daten holds the actual entries and datenSoll
    /// the planned ones, both indexed by day from the period start, as ComputeZulagen reads them.
    /// The shift service and formula repository are resolved lazily, so only formulas that use them
    /// trigger the lookup.
    /// </summary>
    public RapportFormelZulagenTaeglich(ts_DataZeitkonten zeitkonto, Zeitraum period, YearMonth abrYearMonth, Zeitraum visiblePeriod, ts_DataPersContract contract, IDataDienstplanEintrag[] daten, IDataDienstplanEintrag[] datenSoll, bool numberOfDays, double forwardBonussums, object reportColumnSettings)
      : base(zeitkonto, period, abrYearMonth, contract, daten)
    {
      m_numberOfDays = numberOfDays;
      m_visiblePeriod = visiblePeriod;
      m_forwardBonussums = forwardBonussums;
      m_reportColumnSettings = reportColumnSettings;
      m_datenSoll = datenSoll;
      m_shiftService = new Lazy<IShiftService>(() => Dependency.Resolve<IShiftService>());
      m_formulaInformationRepository = new Lazy<IFormulaInformationRepository>(() => Dependency.Resolve<IFormulaInformationRepository>());
      // The cost unit list is created only for these seven formulas. ComputeZulagen appends to it
      // for the formulas whose helpers return lists of cost unit values, so those formulas must
      // stay in this set.
      if (zeitkonto.Formula.EqualsAny(ts_DataZeitkonten.eFormula.LohnzulagenProduktabhängig, ts_DataZeitkonten.eFormula.Zuschlaege2, ts_DataZeitkonten.eFormula.Bereitschaftsdienst, ts_DataZeitkonten.eFormula.StundenExtraFreierTag, ts_DataZeitkonten.eFormula.RuhepauseVorErfasst, ts_DataZeitkonten.eFormula.Zuschlaege9Vorfezu, ts_DataZeitkonten.eFormula.Lohnzulagen2Produktabhängig))
      {
        m_costUnitValues = new List<CostUnitValue>();
      }
    }

    /// <summary>
    /// When set, UpdateMonthSum counts days with a positive value instead of adding the values.
    /// </summary>
    private readonly bool m_numberOfDays;
    /// <summary>
    /// Running count brought in from before the period. GetWorkAtSundayBonus and
    /// GetShiftsPerDayBonus increment it by ref for qualifying days inside the settlement period,
    /// so it cannot be readonly.
    /// </summary>
    private double m_forwardBonussums;
    /// <summary>
    /// Handed unchanged to the formula information's GetValue for the product dependent,
    /// Zuschlaege2 and standby formulas.
    /// </summary>
    private readonly object m_reportColumnSettings;
    /// <summary>
    /// Days inside this period add to the weekly sums; GetFreeDay also uses it to detect a contract
    /// that starts inside the visible range.
    /// </summary>
    private readonly Zeitraum m_visiblePeriod;
    /// <summary>
    /// Planned entries, read for SollZeit and as the planned side in GetDebitActualFreeDayChange.
    /// </summary>
    private readonly IDataDienstplanEintrag[] m_datenSoll;
    private readonly Lazy<IShiftService> m_shiftService;
    private readonly Lazy<IFormulaInformationRepository> m_formulaInformationRepository;

    /// <summary> Überschneidung der Schichten mit dem Zeitraum in Minuten, abzüglich der Pausen im Zeitraum</summary>
    private static int GetOverlapsMinutes(IDataDienstplanEintrag e, Zeitraum overlapsTimePeriod)
    {
      // Break overlaps are summed as doubles and truncated once at the end, so the fractional
      // parts of several breaks are not lost one by one.
      var breaks = DutyRosterTools.GetBreaks(e);
      var breakMinutes = 0d;
      foreach (var zeitraum in breaks) {
        var overlappingPeriod = zeitraum.GetOverlappingPeriod(overlapsTimePeriod);
        if (overlappingPeriod.HasValue) {
          breakMinutes += overlappingPeriod.Value.GetTimeSpan().TotalMinutes;
        }

      }

      // Only the three numbered shifts (V1 to V3) count, and each adds its own overlap with the
      // window. Example: shift 20:00-02:00 with a 30-minute break at 23:00 and window 22:00-06:00
      // gives 240 - 30 = 210.
      int timeplanMinutesrow = 0;
      if (e.V1 != null)
        timeplanMinutesrow = e.GetPeriodOfShift(ts_Schicht.Schicht1).Value.OverlapsMinutesWith(overlapsTimePeriod);
      if (e.V2 != null)
        timeplanMinutesrow += e.GetPeriodOfShift(ts_Schicht.Schicht2).Value.OverlapsMinutesWith(overlapsTimePeriod);
      if (e.V3 != null)
        timeplanMinutesrow += e.GetPeriodOfShift(ts_Schicht.Schicht3).Value.OverlapsMinutesWith(overlapsTimePeriod);

      return timeplanMinutesrow - (int)breakMinutes;
    }

    /// <summary>
    /// The night window comes from the parameters BegNachtAz and EndeNachtAz, given as hours. Equal
    /// values mean no night window, so the result is 0.
    /// </summary>
    private int GetNightMinutes(IDataDienstplanEintrag e)
    {
      if (m_parameter.BegNachtAz == m_parameter.EndeNachtAz)
        return 0;

      Zeitraum t, t2;
      // A window that does not reach over midnight (for example 0-6) is checked on the entry's day
      // and on the next day, so a late shift that reaches into the next morning still counts.
      if (m_parameter.BegNachtAz < m_parameter.EndeNachtAz)
      {
        t = new Zeitraum(m_parameter.BegNachtAz.Single2DateTime(e.Datum), m_parameter.EndeNachtAz.Single2DateTime(e.Datum));
        t2 = new Zeitraum(m_parameter.BegNachtAz.Single2DateTime(e.Datum.AddDays(1)), m_parameter.EndeNachtAz.Single2DateTime(e.Datum.AddDays(1)));
      }
      else
      {
        // A window over midnight (for example 22-6) is split into the part from the previous
        // evening to this morning and the part from this evening to the next morning.
        t = new Zeitraum(m_parameter.BegNachtAz.Single2DateTime(e.Datum.AddDays(-1)), m_parameter.EndeNachtAz.Single2DateTime(e.Datum));
        t2 = new Zeitraum(m_parameter.BegNachtAz.Single2DateTime(e.Datum), m_parameter.EndeNachtAz.Single2DateTime(e.Datum.AddDays(1)));
      }
      // Example with night 22-6: shift 20:00-04:00 on day D overlaps the first window not at all
      // and the second by 360 minutes. The result is 360 less breaks, capped at the entry's
      // WorkingMinutes.
      int result = GetOverlapsMinutes(e, t) + GetOverlapsMinutes(e, t2);
      if (result > e.WorkingMinutes)
        result = e.WorkingMinutes;

      return result;
    }

    /// <summary>
    /// The night range is relative to the entry's date. An end beyond 24 hours (TotalDays strictly
    /// greater than 1) also applies the tail after midnight to the entry's own morning.
    /// </summary>
    private int GetNightMinutes2(IDataDienstplanEintrag e, TimeRange nightTimeRange)
    {
      var result = 0;

      Zeitraum period = new Zeitraum(e.Datum.Add(nightTimeRange.Start), e.Datum.Add(nightTimeRange.End));
      result = GetOverlapsMinutes(e, period);

      if(nightTimeRange.End.TotalDays > 1)
      {
        // Example: range 22:00-30:00 checks D 22:00 to D+1 06:00 and also D 00:00 to D 06:00. An
        // end of exactly 24:00 adds no morning part.
        Zeitraum periodNextDay = new Zeitraum(e.Datum, e.Datum.Add(nightTimeRange.End.Subtract(new TimeSpan(1, 0, 0, 0))));
        result += GetOverlapsMinutes(e, periodNextDay);
      }

      // After the break-adjusted overlap, the general pause deduction of ts_DataDienstplanEintrag
      // is applied with the entry's NoPause flag and work shifts, and the result is then capped at
      // WorkingMinutes.
      result = ts_DataDienstplanEintrag.SubtractPauseFromWorkingMinutes(result, m_parameter, e.NoPause, e.GetWorkShifts());
      if (result > e.WorkingMinutes)
        result = e.WorkingMinutes;

      return result;
    }

    /// <summary>
    /// Liefert die Zulage für eine verkürzte Ruhezeit vor dem Dienstplaneintrag.
    /// Die Zulage wird erst geliefert, wenn die Summe der Woche die erlaubte Anzahl überschreitet.
    /// </summary>
    /// <param name="e"></param>
    /// <param name="index"></param>
    /// <param name="forwardweekCount"></param>
    /// <param name="settings">Settings für die Berechnung der Zulage</param>
    /// <returns></returns>
    private int GetReduceSleep(IDataDienstplanEintrag[] e, int index, ref double forwardweekCount, SleepTimeSettings settings)
    {
      // The first day in the array has no predecessor, and missing settings or a missing start
      // time give 0.
      int result = 0;
      if (index == 0 || settings == null)
        return result;
      var firstStart = e[index].GetFirstVon();
      if (!firstStart.HasValue)
        return result;

      // restPeriodMinutes starts at -1440 and gains 1440 for each non-null earlier entry scanned.
      // It is 0 when yesterday had work, 1440 when one day lies between, and so on. The scan
      // reaches back at most FreeDays + 1 entries, and null entries add nothing.
      int restPeriodMinutes = -24 * 60;
      DateTime? previousEnd = null;

      for (int i = (index - 1); i >= 0 && i >= (index - settings.FreeDays - 1); i--)
      {
        if (e[i] != null)
        {
          restPeriodMinutes += 24 * 60;

          if (e[i].HasArbeitszeit())
          {
            previousEnd = e[i].GetLatestBis();
            break;
          }
        }
      }

      if (previousEnd.HasValue)
      {
        // Shortfall = required sleep minutes from the parameters + whole free days in between -
        // actual rest. Example: 660 required, previous shift ends 23:00, today starts 07:00: rest
        // 480, so the shortfall is 180. With InTime this is rounded to full hours, otherwise it
        // counts as 1.
        var ruhezeit = (int)firstStart.Value.Subtract(previousEnd.Value).TotalMinutes;
        var shortfallMinutes = m_parameter.NightTimeSleepMinutesExtraFee + restPeriodMinutes - ruhezeit;
        if (shortfallMinutes > 0)
        {
          result = (settings.InTime) ? RoundMinutesInFullHours(shortfallMinutes, settings.Round) : 1;
        }
      }

      // Every result adds to the weekly counter, including results that are then returned as 0. A
      // value is returned only once the week's total exceeds UntilPerWeek. Example with
      // UntilPerWeek 2 and counting mode: the first two short nights return 0, the third returns
      // 1.
      forwardweekCount += result;
      if (forwardweekCount > settings.UntilPerWeek)
        return result;

      return 0;
    }

    /// <summary>
    /// Detects the pattern work, free weekday, work across the day before yesterday, yesterday and
    /// today. It gives 1, or the work percentage as a fraction when settings ask for it (80% gives
    /// 0.8). ComputeZulagen calls it only from the third day on.
    /// </summary>
    private double GetSoloFree(IDataDienstplanEintrag e, IDataDienstplanEintrag previous1, IDataDienstplanEintrag previous2, TimeAccountSettings.SingleFreeDaySettings settings)
    {
      if (previous1 == null || previous2 == null || e == null)
        return 0;
      if (e.HasArbeitszeit() && previous1.ContainsZeitkonto(ts_DataZeitkonten.eFormula.FreiWochentag, true) && previous2.HasArbeitszeit())
      {
        if (settings.IsWorkPensumDependent)
          return (1 * ((double)e.WorkPercent / 100));

        return 1;
      }

      return 0;
    }


    /// <summary>
    /// Without settings there is no bonus. Shift periods are taken from the work shifts that have a
    /// period.
    /// </summary>
    private double GetUntimelyBreak(IDataDienstplanEintrag e, UntimelyBreakSettings settings)
    {
      if (settings == null)
        return 0;

      var result = 0d;
      var periods = e.GetWorkShifts().Where(n => n.Period.HasValue).Select(n => n.Period.Value).ToArray();
      if (periods.Length > 1)
      {
        // Two distinct periods that overlap (touching ends excluded) raise an ArgumentException
        // naming the entry, because the gap logic below needs disjoint shifts.
        if (periods.Any(period => periods.Any(period2 => period != period2 && period.OverlapsWith(period2, PeriodComparisonType.WithoutEnd))))
          throw new ArgumentException(string.Format(Properties.Resources.RapportFormelZulagenTaeglich_GetUntimelyBreak_OverlappingShiftsError, e), "e");

        // The gap-based parts and the night part apply only to split days with at least two
        // shifts. The no-break part below applies to any number of shifts.
        result = GetUntimelyBreakByDuration(settings, periods);
        result += GetUntimelyBreakByBreakStart(settings, e.Datum, periods);
        result += GetNightMinutes2(e, settings.NightRange) > 0 ? settings.BonusNightWork : 0;
      }
      result += GetUntimelyBreakByNoBreak(settings, periods);

      // MaxTotalBonus caps the sum only when positive; 0 means no cap.
      if (result > settings.MaxTotalBonus && settings.MaxTotalBonus > 0)
      {
        result = settings.MaxTotalBonus;
      }

      return result;
    }

    /// <summary>
    /// For each pair of consecutive shifts and each configured rule, the rule applies when the
    /// earlier shift starts inside the rule's start range (relative to the day).
    /// </summary>
    private static double GetUntimelyBreakByBreakStart(UntimelyBreakSettings settings, DateTime date, Zeitraum[] periods)
    {
      double result = 0;
      if (periods.Length <= 1)
        return result;
      for (int i = 0; i < periods.Length - 1; i++)
      {
        var current = periods[i];
        var next = periods[i + 1];
        foreach (var item in settings.UntimelyBreaks)
        {
          var starttimerange = new Zeitraum(date, item.StartWorkingTimeRangeSettings);
          var endtimerange = new Zeitraum(date, item.EndWorkingTimeRangeSettings);

          if (starttimerange.ContainsDateTime(current.Start))
          {
            // The gap between the shifts is intersected with the rule's end range. No intersection
            // earns the bonus. An intersection earns it only when it is shorter than
            // BreakDurationMinMinutes, and with that minimum at 0 an intersection earns nothing.
            // Example: start range 05-09, end range 11-14, minimum 30, shifts 06:00-11:00 and
            // 11:20-15:00 give a 20-minute intersection, so the bonus is paid.
            var period = endtimerange.GetOverlappingPeriod(new Zeitraum(current.End, next.Start), PeriodComparisonType.WithoutEnd);
            if (!period.HasValue)
            {
              result += item.Bonus;
            }
            else if (item.BreakDurationMinMinutes > 0)
            {
              if (period.Value.GetTimeSpan().TotalMinutes < item.BreakDurationMinMinutes)
              {
                result += item.Bonus;
              }
            }

          }
        }
      }
      return result;
    }

    /// <summary>
    /// Each shift that starts at or before NoBreakStartTimeBefore (time of day) and lasts longer
    /// than WorkTimeWithoutBreak minutes adds BonusForNoBreak once. A bonus of 0 skips the scan.
    /// </summary>
    private static double GetUntimelyBreakByNoBreak(UntimelyBreakSettings settings, IEnumerable<Zeitraum> periods)
    {
      if (settings.BonusForNoBreak == 0)
        return 0;

      return periods
        .Where(period => period.Start.TimeOfDay <= settings.NoBreakStartTimeBefore
                         && period.GetTimeSpan().TotalMinutes > settings.WorkTimeWithoutBreak)
        .Sum(period => settings.BonusForNoBreak);
    }

    /// <summary>
    /// Each gap between consecutive shifts that is strictly longer than the minimum and strictly
    /// shorter than the maximum adds the bonus. Example with 60/180: a 120-minute gap counts, a gap
    /// of exactly 60 does not. periods[0] is read unchecked; GetUntimelyBreak calls this only with
    /// two or more periods.
    /// </summary>
    private static double GetUntimelyBreakByDuration(UntimelyBreakSettings settings, Zeitraum[] periods)
    {
      double result = 0;
      Zeitraum lastPeriod = periods[0];
      for (int i = 1; i < periods.Length; i++)
      {
        Zeitraum current = periods[i];
        if (lastPeriod.End.AddMinutes(settings.UntimelyBreakDurationMinMinutes) < current.Start)
        {
          if (lastPeriod.End.AddMinutes(settings.UntimelyBreakDurationMaxMinutes) > current.Start)
          {
            result += settings.BonusForUntimelyBreakDuration;
          }
        }
        lastPeriod = current;
      }

      return result;
    }

    /// <summary>
    /// Liefert für den übergebenen Dienstplaneintrag die Minuten, um die die Zeit zwischen
    /// Arbeitsbeginn und Arbeitsende die eingestellte Zeit überschreitet
    /// (oder 1, wenn die Zulage nicht in Zeit berechnet wird).
    /// </summary>
    /// <param name="e"></param>
    /// <param name="settings"></param>
    public static int GetTimeBetweenStartEndOfwork(IDataDienstplanEintrag e, TimeBetweenStartEndOfworkSettings settings)
    {
      // The span runs from the first start to the latest end, so breaks and gaps between split
      // shifts count. Example: 06:00-10:00 and 14:00-20:00 span 840 minutes; against a 12-hour
      // setting that gives 120 (or 1 when not in time).
      if (settings == null || !e.HasArbeitszeit())
        return 0;
      var result = 0;

      var timeSpan = GetOverallPeriod(e).GetTimeSpan();
      var timeBetweenFinished = (int)timeSpan.TotalMinutes - (int)settings.TimeBetweenStartEndOfwork.TotalMinutes;
      if (timeBetweenFinished > 0)
      {
        result = (settings.InTime) ? timeBetweenFinished : 1;
      }
      return result;
    }

    /// <summary>
    /// The minutes of the entry's shifts inside the account's daily time range (TimeRangeSettings;
    /// a range whose end is not after its start reaches over midnight), less the breaks in it; an
    /// account without a range gives the worked minutes of the entry. An entry without work time
    /// gives 0. Example: a shift 20:00-02:00 and the range 22:00-06:00 give 240.
    /// </summary>
    public static double GetTimeBonus(IDataDienstplanEintrag e, ts_DataZeitkonten account)
    {
      if (e == null || !e.HasArbeitszeit())
        return 0;
      var range = account == null ? null : account.Settings as TimeRange;
      if (range == null)
        return e.WorkingMinutes;
      DateTime day = e.Datum.Date;
      int minutes = 0;
      // The range of the day before counts too: a range over midnight reaches into the morning of the entry's day.
      foreach (DateTime rangeDay in new[] { day.AddDays(-1), day })
      {
        // Example over midnight: on day D a shift 02:00-06:00 and range 22:00-06:00 overlap D-1
        // 22:00 to D 06:00 by 240 and D 22:00 to D+1 06:00 by 0, giving 240.
        DateTime from = rangeDay + range.Start;
        DateTime to = rangeDay + range.End;
        if (range.End <= range.Start)
          to = to.AddDays(1);
        minutes += GetOverlapsMinutes(e, new Zeitraum(from, to));
      }
      return Math.Max(0, minutes);
    }

    /// <summary>
    /// An entry without work time gets the empty default period. Otherwise the span relies on
    /// GetFirstVon and GetLatestBis having values.
    /// </summary>
    private static Zeitraum GetOverallPeriod(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return default(Zeitraum);
      return new Zeitraum(e.GetFirstVon().Value, e.GetLatestBis().Value);
    }



    /// <summary>
    /// liefert den Zeitraum für den Tag an dem die Nachtzulage abends beginnt
    /// </summary>
    private Zeitraum ZeitraumNachtAbends(DateTime date)
    {
      // Only a night window over midnight (start greater than end) has an evening part; any other
      // setting gives the empty period.
      if (m_parameter.BegNachtAz == m_parameter.EndeNachtAz || m_parameter.EndeNachtAz > m_parameter.BegNachtAz)
        return default(Zeitraum);

      DateTime start = m_parameter.BegNachtAz.Single2DateTime(date);
      // Given the check above the condition is always true here, so the evening part runs to the
      // next midnight. Example: BegNachtAz 22 gives D 22:00 to D+1 00:00. ZeitraumSa uses its
      // start to end the Saturday window.
      DateTime end = m_parameter.BegNachtAz > m_parameter.EndeNachtAz ? date.AddDays(1) : m_parameter.EndeNachtAz.Single2DateTime(date);

      return new Zeitraum(start, end);
    }

    /// <summary>
    /// liefert den Zeitraum für den Tag an dem die Nachtzulage morgens endet
    /// </summary>
    private Zeitraum ZeitraumNachtMorgens(DateTime date)
    {
      // Only a night window within one day (start before end) has a morning part, taken from next
      // midnight to EndeNachtAz on the next day.
      if (m_parameter.BegNachtAz == m_parameter.EndeNachtAz || m_parameter.EndeNachtAz < m_parameter.BegNachtAz)
        return default(Zeitraum);

      return new Zeitraum(date.AddDays(1), m_parameter.EndeNachtAz.Single2DateTime(date.AddDays(1)));
    }

    /// <summary>
    /// Filters on payment: with paidOut false only holidays with Ft other than 100 count, and with
    /// paidOut true only Ft equal to 100. A missing holiday or no work time gives 0.
    /// </summary>
    private static int WeekdayHolidayMinutes(IDataDienstplanEintrag e, bool paidOut)
    {
      if (!e.HasArbeitszeit() || e.Feiertag == null || (e.Ft == 100 && !paidOut) || (e.Ft != 100 && paidOut != false))
        return 0;

      // Holidays of the Sunday kind not on a Sunday, and holidays of the Saturday kind, give the
      // worked minutes less those on the following day. Example: 480 worked minutes with 360 of
      // them after midnight give 120.
      if (e.Feiertag.Art == ts_FeiertagArt.AmSonntag && e.Datum.DayOfWeek != DayOfWeek.Sunday ||
          e.Feiertag.Art == ts_FeiertagArt.AmSamstag)
      {
        return e.WorkingMinutes - (GetOverlapsMinutes(e, new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(2))));
      }

      return 0;
    }

    /// <summary>
    /// Same payment filter as WeekdayHolidayMinutes, but only holidays of the Sunday kind count, on
    /// any weekday.
    /// </summary>
    private static int WeekdayHolidayMinutes2(IDataDienstplanEintrag e, bool paidOut)
    {
      if (!e.HasArbeitszeit() || e.Feiertag == null || (e.Ft == 100 && !paidOut) || (e.Ft != 100 && paidOut != false))
        return 0;

      if (e.Feiertag.Art == ts_FeiertagArt.AmSonntag)
      {
        return e.WorkingMinutes - (GetOverlapsMinutes(e, new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(2))));
      }

      return 0;
    }

    /// <summary>
    /// die Anzahl der Minuten des Tages berechnet wenn der Tag ein gesetzlicher Feiertag ist, 
    /// der an einem Sonne- oder Samstag auf einen Werktag fällt 
    /// und das Ereignissdatum den Tag auf den er fällt überschreitet (22 Uhr Samstag bis 2 Uhr Weihnachstag)
    /// </summary>
    private static int WorkingOnHolidayMinutes(IDataDienstplanEintrag e)
    {
      // Unlike the payment-filtered variants, holidays of the Sunday or Saturday kind count
      // regardless of Ft. Minutes that reach into the next day are left out.
      if (!e.HasArbeitszeit() || e.Feiertag == null)
        return 0;

      if (e.Feiertag.Art.EqualsAny(ts_FeiertagArt.AmSonntag, ts_FeiertagArt.AmSamstag))
      {
        return e.WorkingMinutes - (GetOverlapsMinutes(e, new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(2))));
      }

      return 0;
    }


    /// <summary>
    /// die Anzahl der Minuten des Tages berechnet wenn der Tag ein gesetzlicher Feiertag ist, 
    /// der an einem Sonne- oder Samstag auf einen Werktag fällt 
    /// und das Ereignissdatum den Tag auf den er fällt überschreitet (22 Uhr Samstag bis 2 Uhr Weihnachstag)
    /// </summary>
    internal static int WorkingOnHolydayMinutes(IDataDienstplanEintrag e, [NotNull] HolidaySettings holidaySettings)
    {
      // Picks the configured holiday setting for the entry's holiday kind, and with it the
      // sundaymatch and sundayExtra flags that IsNoHoliday checks.
      TimeAccountSettings.HolidayTimeSetting holidayType = null;
      bool? sundayExtra = null;
      bool sundaymatch = true;
      holidayType = GetHolidayType(e, holidaySettings, holidayType, ref sundaymatch, ref sundayExtra);

      int timevalue = 0;
      int overlapResult = 0;
      int result = 0;

      // The out value is always the passed result, which is 0 here, so a rejected day gives 0.
      if (IsNoHoliday(e, holidaySettings, sundaymatch, sundayExtra, result, out var workingOnHolydayMinutes)) return workingOnHolydayMinutes;

      // Minutes inside the setting's time range on the entry's day; 0 when no setting or range
      // applies.
      timevalue = GetTimevalue(e, holidayType, timevalue);
      if (holidaySettings.HolidayStartsOnMidnight)
      {
        if (ts_evt.BasicCache.GetHoliday(e.Datum.AddDays(1)) != null)
        {
          var tomorrowHoliday = ts_evt.BasicCache.GetHoliday(e.Datum.AddDays(1));
          // With HolidayStartsOnMidnight, minutes after midnight count when tomorrow is a holiday.
          // This needs a setting for tomorrow's kind whose SundayExtra is unset or matches whether
          // tomorrow is a Sunday.
          if (tomorrowHoliday != null && holidaySettings.HolidayTimesettings
            .Any(x => x.HolidayType == tomorrowHoliday.Art && (x.SundayExtra == null || (bool)x.SundayExtra == IsMatchingDayType(TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Sonntag, e.Datum.AddDays(1)))))
          {
            overlapResult = GetOverlapsMinutes(e, new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(2)));
          }
        }
      }

      result += overlapResult;
      // timevalue is nonzero only when holidayType and its TimeRange exist, so the dereference is
      // reached only then. With a range ending by 24:00, the range minutes and next-day minutes
      // are summed.
      if (timevalue != 0 && overlapResult != 0 && (holidayType.TimeRange.End.TotalHours <= 24))
      {
        result = timevalue + overlapResult;
      }

      // Without a matching setting only the next-day minutes, if any, remain.
      if (holidayType == null)
      {
        return result;
      }

      if (holidaySettings.HolidayEndsOnMidnight)
      {
        // Adds the minutes worked on the entry's own day. Example: 480 worked minutes with 240
        // after midnight add 240.
        result += e.WorkingMinutes - (GetOverlapsMinutes(e, new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(2))));
        return result;
      }

      // Without a time range (or with no minutes in it) the whole working time counts, replacing
      // any next-day minutes.
      if (timevalue == 0)
      {
        result = e.WorkingMinutes;
      }

      // The result is never below the range minutes. Example: range minutes 120 and no next-day
      // minutes return 120.
      if (result < timevalue)
      {
        return timevalue;
      }

      return result;
    }

    /// <summary>
    /// The range is relative to the entry's date. Without a setting or range, the passed value is
    /// returned unchanged.
    /// </summary>
    private static int GetTimevalue(IDataDienstplanEintrag e, TimeAccountSettings.HolidayTimeSetting holidayType, int timevalue)
    {
      if (holidayType != null && holidayType.TimeRange != null)
      {
        Zeitraum holidaytime;
        holidaytime = new Zeitraum(e.Datum.Add(holidayType.TimeRange.Start), e.Datum.Add(holidayType.TimeRange.End));
        timevalue = GetOverlapsMinutes(e, holidaytime);
      }

      return timevalue;
    }

    /// <summary>
    /// When any setting for this holiday kind has SundayExtra set, the chosen setting must have
    /// SundayExtra equal to whether the date is a Sunday, and sundaymatch turns false if none does.
    /// Otherwise the first setting for the kind is used.
    /// </summary>
    private static TimeAccountSettings.HolidayTimeSetting GetHolidayType(IDataDienstplanEintrag e, HolidaySettings holidaySettings, TimeAccountSettings.HolidayTimeSetting holidayType, ref bool sundaymatch,
      ref bool? sundayExtra)
    {
      if (e.Feiertag != null)
      {
        if (holidaySettings.HolidayTimesettings.Any(s => s.HolidayType == e.Feiertag.Art && s.SundayExtra != null))
        {
          holidayType = holidaySettings.HolidayTimesettings.FirstOrDefault(s => s.HolidayType == e.Feiertag.Art && s.SundayExtra == IsMatchingDayType(TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Sonntag, e.Datum));
          sundaymatch = holidayType != null ? true : false;
        }
        else
        {
          holidayType = holidaySettings.HolidayTimesettings.FirstOrDefault(s => s.HolidayType == e.Feiertag.Art);
        }
      }

      if (holidayType != null)
      {
        sundayExtra = holidayType.SundayExtra;
      }

      return holidayType;
    }

    /// <summary>
    /// Returns true to reject the day. A day is rejected when it has no work time, when it neither
    /// has a matched holiday nor HolidayStartsOnMidnight applies, or when one of the payment and
    /// Sunday checks below fails.
    /// </summary>
    private static bool IsNoHoliday(IDataDienstplanEintrag e, HolidaySettings holidaySettings, bool sundaymatch, bool? sundayExtra, int result, out int workingOnHolydayMinutes)
    {
      if (e.HasArbeitszeit())
      {
        if ((e.Feiertag != null && sundaymatch) ||
            holidaySettings.HolidayStartsOnMidnight)
        {
          // Payment filter: Ft of 100 is rejected when PaidOut is false, and Ft clearly other than
          // 100 is rejected when PaidOut is true.
          if (Math.Abs(e.Ft - 100) < 0.001 && holidaySettings.PaidOut == false)
          {
            workingOnHolydayMinutes = result;
            return true;
          }

          if (Math.Abs(e.Ft - 100) > 0.1 && holidaySettings.PaidOut == true)
          {
            workingOnHolydayMinutes = result;
            return true;
          }

          // A setting marked SundayExtra true applies only on Sundays, and one marked false only
          // on other days.
          if (sundaymatch && (sundayExtra == true && e.Datum.DayOfWeek != DayOfWeek.Sunday ||
              sundayExtra == false && e.Datum.DayOfWeek == DayOfWeek.Sunday))
          {
            workingOnHolydayMinutes = result;
            return true;
          }

          workingOnHolydayMinutes = result;
          return false;
        }
      }

      workingOnHolydayMinutes = result;
      return true;
    }

    /// <summary>
    /// Same payment filter as WeekdayHolidayMinutes. Only holidays of the weekday kind count, with
    /// the minutes inside the configured time range (relative to the entry's date), capped at
    /// WorkingMinutes.
    /// </summary>
    private int BeforeWeekdayHolidayMinutes(IDataDienstplanEintrag e, TimeRangeSettings timeRangeSettingsSettings, bool paidOut)
    {
      if (!e.HasArbeitszeit() || e.Feiertag == null || (e.Ft == 100 && !paidOut) || (e.Ft != 100 && paidOut != false))
        return 0;

      if (e.Feiertag.Art == ts_FeiertagArt.AmWerktag)
      {
        var holidaytime = new Zeitraum(e.Datum.Add(timeRangeSettingsSettings.Start), e.Datum.Add(timeRangeSettingsSettings.End));
        var timevalue = GetOverlapsMinutes(e, holidaytime);
        if (timevalue > e.WorkingMinutes) timevalue = e.WorkingMinutes;
        return timevalue;
      }

      return 0;
    }

    /// <summary>
    /// Holidays of the Sunday kind that fall on an actual Sunday give the worked minutes less those
    /// in the next two days. ComputeZulagen passes false for the paid and true for the unpaid
    /// formula.
    /// </summary>
    private static int WeekdayOnSundayHolidayMinutes(IDataDienstplanEintrag e, bool paidOut)
    {
      if (!e.HasArbeitszeit() || e.Feiertag == null || (e.Ft == 100 && !paidOut) || (e.Ft != 100 && paidOut != false))
        return 0;

      if (e.Feiertag.Art == ts_FeiertagArt.AmSonntag && e.Datum.DayOfWeek == DayOfWeek.Sunday)
      {
        return e.WorkingMinutes - (GetOverlapsMinutes(e, new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(3))));
      }

      return 0;
    }

    /// <summary>
    /// die Anzahl der Minuten des Dienstplaneintrags
    /// </summary>
    private static int Soll(IDataDienstplanEintrag e)
    {
      // Planned minutes of the planned entry; a missing entry gives 0.
      if (e == null)
        return 0;

      return e.TotalWorkingMinutes;
    }

    private int GetSaturdayMinutes(IDataDienstplanEintrag e)
    {
      int result = 0;
      // Only Saturdays with work time count. The minutes inside the Saturday window are capped at
      // WorkingMinutes. Example: window 13:00-22:00 and shift 12:00-20:00 give 420.
      if (e.Datum.DayOfWeek == DayOfWeek.Saturday && e.HasArbeitszeit())
      {
        result = GetOverlapsMinutes(e, ZeitraumSa(e.Datum));
        if (result > e.WorkingMinutes)
          result = e.WorkingMinutes;
      }
      return result;
    }

    /// <summary>
    /// liefert den Zeitraum für den Tag an dem die Samstagzulage beginnt
    /// </summary>
    private Zeitraum ZeitraumSa(DateTime date)
    {
      // A Saturday start hour of 0 means no Saturday window.
      if (m_parameter.BegSamAz == 0f)
        return default(Zeitraum);

      DateTime start = m_parameter.BegSamAz.Single2DateTime(date);
      Zeitraum nightPeriod = ZeitraumNachtAbends(date);
      // The window ends where an over-midnight night window starts, otherwise at midnight. If that
      // end lies before the start the window has zero length.
      DateTime end = !nightPeriod.IsEmpty ? nightPeriod.Start : date.AddDays(1);

      return new Zeitraum(start, end > start ? end : start);
    }

    /// <summary>
    /// Die Sonntagszuschlagsminuten.
    /// </summary>
    private int GetSundaySundayMinutes(IDataDienstplanEintrag[] e, int index)
    {
      // Sunday minutes, including a Saturday shift's minutes after midnight. On a Saturday
      // followed by a worked entry, the Saturday's own window minutes are added as well.
      if (e == null)
        return 0;
      int result = GetSundayMinutes(e[index], false);
      if (e[index].Datum.DayOfWeek == DayOfWeek.Saturday && index < (e.Length - 1) && e[index + 1] != null
        && e[index + 1].HasArbeitszeit())
      {
        result += GetSaturdayMinutes(e[index]);
      }
      return result;
    }

    /// <summary>
    /// Die Sonntagszuschlagsminuten.
    /// </summary>
    private int GetSundayMinutes(IDataDienstplanEintrag e, bool withoutNight)
    {
      // Sundays always count. Saturdays count only when withoutNight is false, and then only for
      // the minutes after midnight (D+1 to D+2). Example: Saturday shift 20:00-04:00 gives 240.
      int result = 0;
      if (e.HasArbeitszeit() && (e.Datum.DayOfWeek == DayOfWeek.Sunday || (e.Datum.DayOfWeek == DayOfWeek.Saturday && !withoutNight)))
      {
        Zeitraum t;
        if (e.Datum.DayOfWeek == DayOfWeek.Sunday)
        {
          // With withoutNight, a Sunday is counted only until the night start hour, if that hour
          // lies strictly between 0 and 24.
          if (withoutNight && m_parameter.BegNachtAz > 0 && m_parameter.BegNachtAz < 24)
            t = new Zeitraum(e.Datum, e.Datum.AddHours(m_parameter.BegNachtAz));
          else
            t = new Zeitraum(e.Datum, e.Datum.AddDays(1));
        }
        else
          t = new Zeitraum(e.Datum.AddDays(1), e.Datum.AddDays(2));
        result = GetOverlapsMinutes(e, t);

        if (result > e.WorkingMinutes)
          result = e.WorkingMinutes;
      }
      return result;
    }

    /// <summary>
    /// liefert bei Arbeit an Sonntagen die angegebene Zulage, die im Zeitraum schon erhaltenen Arbeiten an Sonntagen werden mitgezählt
    /// </summary>
    private static int GetWorkAtSundayBonus(IDataDienstplanEintrag e, WorkAtSundayBonusSettings settings, bool isInPeriod, ref double forward)
    {
      // Worked Sundays inside the settlement period raise the carried count. A worked Sunday
      // returns 1 once the count exceeds WorkSundaysInPeriod. Example with the setting 2 and a
      // start count of 0: the third worked Sunday returns 1.
      if (settings != null)
      {
        if (e.Datum.DayOfWeek == DayOfWeek.Sunday )
        {
          if (e.HasArbeitszeit())
          {
            if (isInPeriod)
              forward++;
            if (settings.WorkSundaysInPeriod < forward)
              return 1;
          }
        }
      }
      return 0;
    }

    /// <summary>
    /// Liefert die Zulage für Dienstplaneintrag für Kostenstellen, die Schichten zählen.
    /// </summary>
    /// <returns>Die Zulage für den Dienst des übergebenen Dienstplaneintrags.</returns>
    public static List<CostUnitValue> GetShiftsPerDayBonus(IDataDienstplanEintrag e, ts_DataZeitkonten timeAccount, bool isInPeriod, ref double forward)
    {
      // Without ShiftsPerDayBonusSettings the list is empty.
      ts_DataAuff lastActivity = null;

      ShiftsPerDayBonusSettings bts = timeAccount.Settings as ShiftsPerDayBonusSettings;
      if (bts == null)
        return new List<CostUnitValue>(0);

      if (bts.ActivityTypes != null)
      {
        // With activity types, only cast entries qualify. They need at least ShiftsPerDay cast
        // shifts of those types, and the value carries the activity of the last cast shift.
        // Without activity types the work shift count decides and Activity stays null.
        var castDienstplanEntry = e as DutyRosterEntryForCast;
        if(castDienstplanEntry == null)
          return new List<CostUnitValue>(0);

        if (castDienstplanEntry.CastShifts.Count(n => bts.ActivityTypes.Contains(n.Activity.AuffTyp)) < bts.ShiftsPerDay)
          return new List<CostUnitValue>(0);

        lastActivity = castDienstplanEntry.CastShifts.Last().Activity;
      }
      else if (e.CountWorkShifts < bts.ShiftsPerDay)
      {
        return new List<CostUnitValue>(0);
      }

      // Qualifying days inside the settlement period raise the carried count. Once the count
      // exceeds a positive ExtraBonusFrom, the extra multiplier replaces the normal one. Example
      // with ExtraBonusFrom 4: the fifth qualifying day gets the extra multiplier.
      if (isInPeriod)
        forward++;

      if (bts.ExtraBonusFrom > 0 && bts.ExtraBonusFrom < forward)
      {
        return new List<CostUnitValue>
        {
          new CostUnitValue(bts.MultiplierExtraBonus, new Zeitraum(e.Datum)) {Activity = lastActivity}
        };
      }
      return new List<CostUnitValue>
      {
        new CostUnitValue(bts.Multiplier, new Zeitraum(e.Datum)) {Activity = lastActivity}
      };
      
    }

    /// <summary>
    /// Holidays of the Saturday or Sunday kind count the present minutes twice. Other days add
    /// Sunday minutes (until night start), Saturday window minutes and night minutes.
    /// </summary>
    private int GetInkonvenien(IDataDienstplanEintrag e)
    {
      int result = 0;
      if (!e.HasArbeitszeit())
        return result;
      if (e.Feiertag != null && (e.Feiertag.Art == ts_FeiertagArt.AmSamstag || e.Feiertag.Art == ts_FeiertagArt.AmSonntag))
        result = (e.GetPresentWorkingMinutes() * 2);
      else
        result = GetSundayMinutes(e, true) + GetSaturdayMinutes(e) + GetNightMinutes(e);
      // Rounds to full hours: a remainder over 15 minutes rounds up, 1 to 15 rounds down. Example:
      // 135 gives 120, 136 gives 136 - (16 - 60) = 180.
      if (result % 60 > 15)
        result -= result % 60 - 60;
      else if (result % 60 > 0)
        result -= result % 60;
      return result;
    }

    /// <summary>
    /// Maps worked minutes to a bonus in minutes by bands. Example: 300 minutes lie in the 240-359
    /// band and give 120; under 180 gives 0.
    /// </summary>
    private static int GetBonusA21(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 180 && timeminutes < 240)
        return 60;
      else if (timeminutes >= 240 && timeminutes < 360)
        return 120;
      else if (timeminutes >= 360 && timeminutes < 540)
        return 180;
      else if (timeminutes >= 600)
        return 240;
      return 0;
    }

    /// <summary>
    /// Band mapping of worked minutes. Example: 500 minutes give 180, and 200 minutes give 60.
    /// </summary>
    private static int GetBonusA26(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 180 && timeminutes < 240)
        return 60;
      else if (timeminutes >= 240 && timeminutes < 480)
        return 120;
      else if (timeminutes >= 480)
        return 180;
      return 0;
    }

    /// <summary>
    /// Band mapping of worked minutes. Example: 420 minutes give 180, and 650 give 300.
    /// </summary>
    private static int GetBonusC3(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 180 && timeminutes < 360)
        return 120;
      else if (timeminutes >= 360 && timeminutes < 480)
        return 180;
      else if (timeminutes >= 480 && timeminutes < 600)
        return 240;
      else if (timeminutes >= 600)
        return 300;
      return 0;
    }

    /// <summary>
    /// Band mapping of worked minutes. Example: 300 minutes give 180, and 500 give 300.
    /// </summary>
    private static int GetBonusC4(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 180 && timeminutes < 300)
        return 120;
      else if (timeminutes >= 300 && timeminutes < 480)
        return 180;
      else if (timeminutes >= 480 && timeminutes < 600)
        return 300;
      else if (timeminutes >= 600)
        return 360;
      return 0;
    }

    /// <summary>
    /// Band mapping that grows by 60 per further hour from 240 minutes on. Example: 450 minutes
    /// give 300.
    /// </summary>
    private static int GetBonusC5(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 180 && timeminutes < 240)
        return 120;
      else if (timeminutes >= 240 && timeminutes < 360)
        return 180;
      else if (timeminutes >= 360 && timeminutes < 420)
        return 240;
      else if (timeminutes >= 420 && timeminutes < 480)
        return 300;
      else if (timeminutes >= 480 && timeminutes < 540)
        return 360;
      else if (timeminutes >= 540 && timeminutes < 600)
        return 420;
      else if (timeminutes >= 600)
        return 480;
      return 0;
    }

    /// <summary>
    /// Band mapping of worked minutes. Example: 360 minutes give 180.
    /// </summary>
    private static int GetBonusC6(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 180 && timeminutes < 240)
        return 60;
      else if (timeminutes >= 240 && timeminutes < 360)
        return 120;
      else if (timeminutes >= 360 && timeminutes < 600)
        return 180;
      else if (timeminutes >= 600)
        return 240;
      return 0;
    }

    /// <summary>
    /// Counts full hours for worked minutes from 60 up to 539. Example: 150 minutes give 2.
    /// </summary>
    private static int GetBonusC7(IDataDienstplanEintrag e)
    {
      if (!e.HasArbeitszeit())
        return 0;
      int timeminutes = e.WorkingMinutes;
      if (timeminutes >= 60 && timeminutes < 540)
        return timeminutes / 60;
      return 0;
    }

    private List<CostUnitValue> GetRestPeriod(IDataDienstplanEintrag e, RestPeriodSettings freeSettings)
    {
      List<CostUnitValue> result = new List<CostUnitValue>(2);
      if (freeSettings == null)
        return result;

      var castDienstplanEntry = e as DutyRosterEntryForCast;
      if (castDienstplanEntry == null)
      {
        // For ordinary entries, every gap between consecutive work shifts that is shorter than any
        // configured RestPeriodMinutes adds 1, so the largest threshold decides. Example: with
        // thresholds 60 and 120, a 90-minute gap counts. The note shows the gap start and length.
        var periods = e.GetWorkShifts().Where(n => n.Period.HasValue).Select(n => n.Period.Value).ToList();
              
        if(periods.Count <= 1)
          return result;

        var lastPeriod = periods[0];
        foreach (var presentime in periods.Skip(1))
        {

          var rastPeriodMinutes = (int)presentime.Start.Subtract(lastPeriod.End).TotalMinutes;
          if (freeSettings.RestPeriods.Any(n => rastPeriodMinutes < n.RestPeriodMinutes))
          {
            result.Add(new CostUnitValue(1, new Zeitraum(e.Datum))
              {
                Note = string.Format(Properties.Resources.RapportFormelZulagenTaeglich_GetRestPeriod_NoteFormat, lastPeriod.End, rastPeriodMinutes.ToHourString())
              }
            );
          }
          lastPeriod = presentime;
        }
        return result;
      }

      var casts = castDienstplanEntry.CastShifts;
      if (casts.Length <= 1)
        return result;

      // A multi performance day has more than one cast shift with a performance activity type.
      // Rules with an unset flag apply either way.
      bool isMultiPerformanceDay = casts.Count(n => n.Activity.AuffTyp.IsPerformance) > 1;

      var lastCast = casts[0];
      foreach (var cast in casts.Skip(1))
      {
        var rastPeriodMinutes = (int)cast.Start.Subtract(lastCast.End).TotalMinutes;
        // For cast entries a rule also has to match the activity types of the earlier and the
        // later shift, where an unset list accepts any type. Each matching gap adds 1 for the
        // later shift's activity.
        if (freeSettings.RestPeriods.Any(n => (rastPeriodMinutes < n.RestPeriodMinutes) 
                                              && ((n.IsMultiPerformanceDay == null) || (n.IsMultiPerformanceDay == isMultiPerformanceDay))
                                              && (n.ActivityTypes1 == null ||  n.ActivityTypes1.Contains(lastCast.Activity.AuffTyp))
                                              && (n.ActivityTypes2 == null || n.ActivityTypes2.Contains(cast.Activity.AuffTyp))))
        {
          result.Add(new CostUnitValue(cast.Activity, 1));
        }
        lastCast = cast;
      }

      return result;

    }

    public List<CostUnitValue> GetBonusByShiftStart(IDataDienstplanEintrag e, DateTime date, BonusByShiftStartSettings settings)
    {
      List<CostUnitValue> result = new List<CostUnitValue>(2);
      if (settings == null || e == null)
        return result;
      // The bonus range is relative to the entry's date. Each cast shift, or for ordinary entries
      // each work shift, that starts inside it adds 1.
      var timeRange = new Zeitraum(e.Datum.Add(settings.BonusRangeStart), e.Datum.Add(settings.BonusRangeEnd));

      var castDienstplanEntry = e as DutyRosterEntryForCast;
      if (castDienstplanEntry != null)
      {
        foreach (var cast in castDienstplanEntry.CastShifts.Where(n => timeRange.ContainsDateTime(n.Start)))
        {
          result.Add(new CostUnitValue(cast.Activity, 1));
        }

        return result;
      }
      foreach (var workShift in e.GetWorkShifts().Where(n => n.Period.HasValue && timeRange.ContainsDateTime(n.Period.Value.Start)))
      {
        result.Add(new CostUnitValue(1, new Zeitraum(e.Datum)));
      }

      return result;
    }

    #region FreeSettings get all working Days in normal weeks; not partial working weeks then normal free days
    /// <summary>
    /// Liefert montags die freien Tage je Woche aus dem Vertrag. 
    /// Wird im Dienstplan ein Frei für den Tag erfasst, so wird dieses abgezogen.
    /// </summary>
    /// <param name="e"></param>
    /// <param name="freeSettings"></param>
    /// <param name="date">Der Tag.</param>
    /// <returns></returns>
    private double GetFreeDay(IDataDienstplanEintrag e, DateTime date, FreeSettings freeSettings)
    {
      // The contract type's free days per week; 0 turns the formula off.
      double numberFree = m_contract.ContractType.PersoParameter.FreeDaysPerWeek;
      if (numberFree == 0)
        return 0;

      // When the contract starts inside the visible period on a day other than Monday, the days
      // from that start to the next Sunday give 0, so a partial first week earns no free day
      // quota.
      if (freeSettings != null && freeSettings.DeactivateDayOffCountingForPartialContractStartWeeks)
      {
        if (m_visiblePeriod.ContainsDate(m_contract.VonOrBase, false) &&
            m_contract.VonOrBase.DayOfWeek != DayOfWeek.Monday)
        {
          Zeitraum part_start_Woche = new Zeitraum(m_contract.VonOrBase, m_contract.VonOrBase.GetNextWeekday(DayOfWeek.Sunday));

          if (part_start_Woche.ContainsDate(date, false))
            return 0;
        }
      }
      // Values form a running weekly balance. Each Monday adds the weekly quota and each day
      // subtracts the free days booked on it. Example: quota 2 with a free day on Wednesday and
      // Saturday gives +2, -1, -1, so the week nets 0. A missing entry subtracts nothing.
      double result = 0;
      if (e != null)
        result -= e.FreeCount;

      if (date.DayOfWeek == DayOfWeek.Monday)
        result += Convert.ToSingle(numberFree);
      return result;
    }
    #endregion
    /// <summary>
    /// Erfassung der Zeitkonten anderer Zeitkonten auf den Tag
    /// </summary>
    /// <param name="e"></param>
    /// <param name="timeAccount"></param>
    /// <param name="date">Der Tag.</param>
    /// <param name="inDays">Versucht zunächst das Zeitkonto in Tagen zurückzugeben, wenn das nicht möglich ist wird das Zeitkonto in Minuten zurückgegeben</param>
    private double GetZeitkontoValue(IDataDienstplanEintrag e, [NotNull] ts_DataZeitkonten timeAccount, DateTime date, bool? inDays = null)
    {
      // The shift service yields days or minutes for the account; inDays is passed on, with null
      // leaving the choice to the service.
      double result = 0;
      var everyDaySetting = (timeAccount.Settings as EveryDayCountingTimeAccountSettings);
      if (e != null)
      {
        result = m_shiftService.Value.GetCalculatableDaysOrMinutes(e, timeAccount, everyDaySetting != null && everyDaySetting.AddDaysByWorkPercent, inDays);

        // With every-day counting settings, the entry's other accounts Azt1 and Azt2 that are
        // listed for debiting add their value times the debit factor, in days when this account
        // counts days.
        if (everyDaySetting != null)
        {
          if (e.Azt1 != null && everyDaySetting.DebitOtherAccountHashSet.Contains(e.Azt1.TimeAccount))
            result += m_shiftService.Value.GetCalculatableDaysOrMinutes(e, e.Azt1.TimeAccount, everyDaySetting.AddDaysByWorkPercent, timeAccount.Einheit == ts_DataZeitkonten.zkEinheit.Tage) * everyDaySetting.DebitFactorforOtherAccounts;
          if (e.Azt2 != null && everyDaySetting.DebitOtherAccountHashSet.Contains(e.Azt2.TimeAccount))
            result += m_shiftService.Value.GetCalculatableDaysOrMinutes(e, e.Azt2.TimeAccount, everyDaySetting.AddDaysByWorkPercent, timeAccount.Einheit == ts_DataZeitkonten.zkEinheit.Tage) * everyDaySetting.DebitFactorforOtherAccounts;
        }
        // Credit accounts flip the sign of the booked value. The monthly credit below is added
        // after this, so it keeps its own sign.
        if (timeAccount.IsCredit)
          result *= (-1);
      }

      // On the first of each month the configured credit is added, even without an entry. Example:
      // credit 2 days with AddDaysByWorkPercent at 50% adds 1.
      if (date.Day == 1 && (everyDaySetting != null))
        result += everyDaySetting.CreditValue * ((timeAccount.Einheit == ts_DataZeitkonten.zkEinheit.Tage && everyDaySetting.AddDaysByWorkPercent) ? (double)m_contract.ContractPerso.WorkingPercentByDate(date) / 100 : 1);

      return result;
    }

    /// <summary>
    /// Liefert den Feiertagsanteil (Ft) in Prozent, wenn dieser nicht 100 ist
    /// </summary>
    /// <param name="e"></param>
    /// <param name="timeAccount"></param>
    /// <param name="date">Der Tag.</param>
    /// <returns></returns>
    private static double GetHoliday(IDataDienstplanEintrag e, ts_DataZeitkonten timeAccount, DateTime date)
    {
      // Example: a holiday share Ft of 50 returns 50, and a full holiday (100) returns 0.
      if (e.Ft != 100)
        return e.Ft;

      return 0;
    }

    private double GetLeaveHoliday(IDataDienstplanEintrag e, ts_DataZeitkonten timeAccount, DateTime date)
    {
      // A holiday on which the entry carries the bank holiday account counts 1. Otherwise the
      // leave account's value for the day is used, or 0 without a leave account.
      var gfxbank = ts_DataZeitkonten_C.GetBankHoliday();
      if (e != null && e.Feiertag != null && gfxbank != null && e.ContainsZeitkonto(gfxbank, true))
        return 1;

      ts_DataZeitkonten urlaub = ts_DataZeitkonten_C.GetLeave();
      if (urlaub == null)
        return 0;
      return GetZeitkontoValue(e, urlaub, date);
    }

    /// <summary>
    /// Berechnung der TB Zeit: gezählt werden Tage mit Arbeitszeit, Feiertage (falls eingestellt)
    /// und Tage mit einem der eingestellten Zeitkonten.
    /// </summary>
    private double GetTBZ(IDataDienstplanEintrag e, ts_DataZeitkonten timeAccount)
    {
      // Without own account settings, the parameter TBZUrlKrk adds the leave and sickness accounts
      // with their every-day counting flags.
      TBZSettings tbzSettings = timeAccount.Settings as TBZSettings;
      IList<AccountCountSettings> accountCountSettings = new List<AccountCountSettings>();
      if (tbzSettings == null || tbzSettings.Accounts.Count == 0)
      {

        if (m_parameter.TBZUrlKrk)
        {
          var urlaubKrk = ts_DataZeitkonten_C.GetTimeAccount(ts_DataZeitkonten.eFormula.UrlaubKrankheit);
          if (urlaubKrk != null)
            accountCountSettings.Add(new AccountCountSettings { AccountId = urlaubKrk.ZeitKtoNr, EveryDayCount = m_parameter.UrlaubTageWo });
          urlaubKrk = ts_DataZeitkonten_C.GetTimeAccount(ts_DataZeitkonten.eFormula.KrankFortzAll);
          if (urlaubKrk != null)
            accountCountSettings.Add(new AccountCountSettings { AccountId = urlaubKrk.ZeitKtoNr, EveryDayCount = ((EveryDayCountingTimeAccountSettings)urlaubKrk.Settings).CountEveryDay });
        }
      }
      else
        accountCountSettings = tbzSettings.Accounts.Where(n => n.Account != null).ToList();

      // A day counts when it has work time, when it is a holiday and TBZFt is set, or when it
      // carries one of the accounts. It counts as a work percentage fraction in days (80% gives
      // 0.8) or as total working time in hours.
      if (e.HasArbeitszeit() || (m_parameter.TBZFt && (ts_evt.BasicCache.IsHoliday(e.Datum))) || accountCountSettings.Any(n => e.ContainsZeitkonto(n.Account, n.EveryDayCount)))
      {
        if (timeAccount.Einheit == ts_DataZeitkonten.zkEinheit.Tage)
          return 1 * ((double)e.WorkPercent / 100);

        return e.TotalWorkingMinutes.MinutesToHour();
      }

      return 0;
    }

    public override void ComputeZulagen()
    {
      double forwardweekCount = 0;
      int iForCounter = 0;
      Zeitraum workModelPeriod;
      // A working time model period is used only with a priority, the overtime rule that carries
      // cycles over and a defined cycle. Month sums then take only days of that model period whose
      // end lies inside the settlement period.
      if (m_zeitkonto.Priority.HasValue && m_contract.ContractType.PersoParameter.GarantiestundenE == ts_DataPersoParameter.ts_UeberStdZu.UndBetraegeAusZyklenUebertragenUndAbbauen && m_contract.ContractPerso.IsZyklusDefined)
      {
        workModelPeriod = WorkingTimeModelTools.GetFirstDayOfWorktimeModel(m_AbrZeitraum.Start, m_contract.ContractPerso);
      }
      else
      {
        workModelPeriod = default(Zeitraum);
      }

      //Berechnung der Zulagen auf den Tag
      for (int iTag = 0; iTag < m_ZulageProTag.Length; iTag++)
      {
        // Day iTag of the arrays matches this date, and the Monday reset keeps forwardweekCount a
        // per-week count for GetReduceSleep.
        DateTime currentDate = m_Zeitraum.Start.AddDays(iTag);
        //Am Wochenanfang wird der Wochenzähler zurückgesetzt
        if (currentDate.DayOfWeek == DayOfWeek.Monday)
          forwardweekCount = 0;
        //Berechnung der Zulagen für Tag iTag 

        if(m_datenSoll[iTag] != null)
          switch (m_zeitkonto.Formula)
        {
          // SollZeit reads the planned entry and is added to the month sum separately further
          // down.
          case ts_DataZeitkonten.eFormula.SollZeit:
            m_ZulageProTag[iTag] = Soll(m_datenSoll[iTag]);
            break;
        }

        // All other formulas need an actual entry, except the free-weekday and flex free formulas,
        // which also run on empty days. Helpers reached here can therefore rely on a non-null
        // entry unless they serve one of those two.
        if (m_zeitkonto.Formula != ts_DataZeitkonten.eFormula.SollZeit && (m_daten[iTag] != null || m_zeitkonto.Formula.EqualsAny(ts_DataZeitkonten.eFormula.FreiWochentag, ts_DataZeitkonten.eFormula.FreieTageAsFlexFreeMondaySunday)))
        {
          double zulagewert = 0;
          switch (m_zeitkonto.Formula)
          {
            case ts_DataZeitkonten.eFormula.Lohnzulagen1Samstags:
              zulagewert = GetSaturdayMinutes(m_daten[iTag]);
              break;

            case ts_DataZeitkonten.eFormula.Lohnzulagen2Sonntags:
              zulagewert = GetSundayMinutes(m_daten[iTag], false);
              break;

            case ts_DataZeitkonten.eFormula.UrlaubSonntageFt:
              zulagewert = Math.Max(GetSundaySundayMinutes(m_daten, iTag), WorkingOnHolidayMinutes(m_daten[iTag]));
              break;

            case ts_DataZeitkonten.eFormula.TbzZeitkonto:
              zulagewert = GetTBZ(m_daten[iTag], m_zeitkonto);
              break;

            case ts_DataZeitkonten.eFormula.Lohnzulagen3Nachtsoll:
              zulagewert = GetNightMinutes(m_daten[iTag]);
              break;

            case ts_DataZeitkonten.eFormula.LohnzulagenProduktabhängig:
            case ts_DataZeitkonten.eFormula.Zuschlaege2:
            case ts_DataZeitkonten.eFormula.Bereitschaftsdienst:
              // The repository's calculation returns an object: a list of cost unit values for
              // Zuschlaege2, and a number or null otherwise.
              var formulaInformation = m_formulaInformationRepository.Value.GetInformation(m_zeitkonto.Formula);
              var result = formulaInformation.GetValue(m_daten[iTag], m_zeitkonto, m_reportColumnSettings);

              if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.Zuschlaege2)
              {
                var list = (List<CostUnitValue>)result;
                zulagewert = list.Sum(n => n.Value);
                m_costUnitValues.AddRange(list);
              }
              else
              {
                zulagewert = result == null ? 0 : Convert.ToDouble(result);
              }
              break;
            case ts_DataZeitkonten.eFormula.VorkrankfortzahlungBonus:
              zulagewert = GetTimeBonus(m_daten[iTag], m_zeitkonto);
              break;
            case ts_DataZeitkonten.eFormula.Lohnzulagen2Produktabhängig:
              // m_forwardBonussums is shared with the Sunday formula. Each instance serves one
              // formula, so only one of them advances it, and only for days in the settlement
              // period.
              var resultAuff = GetShiftsPerDayBonus(m_daten[iTag], m_zeitkonto, m_AbrZeitraum.ContainsDate(currentDate, false), ref m_forwardBonussums);
              zulagewert = resultAuff.Sum(n => n.Value);
              m_costUnitValues.AddRange(resultAuff);
              break;
            case ts_DataZeitkonten.eFormula.Lohnzulagen4Inkonvenien:
              zulagewert = GetInkonvenien(m_daten[iTag]);
              break;

            case ts_DataZeitkonten.eFormula.Zuschlaege1ArbeitAmSonntag:
              zulagewert = GetWorkAtSundayBonus(m_daten[iTag], m_zeitkonto.Settings as WorkAtSundayBonusSettings, m_AbrZeitraum.ContainsDate(currentDate, false), ref m_forwardBonussums);
              break;

            case ts_DataZeitkonten.eFormula.FtWerktagOhneBZahlung:
              zulagewert = WeekdayHolidayMinutes2(m_daten[iTag], false);
              break;

            case ts_DataZeitkonten.eFormula.FtWerktagMitBZahlung:
              zulagewert = WeekdayHolidayMinutes(m_daten[iTag], false);
              break;

            case ts_DataZeitkonten.eFormula.UrlaubFeiertagAmWerktagFt:
              zulagewert = WorkingOnHolidayMinutes(m_daten[iTag]);
              break;

            case ts_DataZeitkonten.eFormula.FtSamstagOhneBZahlung:
              zulagewert = WeekdayHolidayMinutes(m_daten[iTag], true);
              break;
            case ts_DataZeitkonten.eFormula.FtSonntagMitBzahlung:
              zulagewert = WeekdayOnSundayHolidayMinutes(m_daten[iTag], false);
              break;

            case ts_DataZeitkonten.eFormula.FtSonntagOhneBezahlung:
              zulagewert = WeekdayOnSundayHolidayMinutes(m_daten[iTag], true);
              break;

            case ts_DataZeitkonten.eFormula.FtVorFtamSonntag:
              zulagewert = BeforeWeekdayHolidayMinutes(m_daten[iTag], m_zeitkonto.Settings as TimeRangeSettings, false);
              break;

            case ts_DataZeitkonten.eFormula.FtVorFtamSonntagOhneBezahlung:
              zulagewert = BeforeWeekdayHolidayMinutes(m_daten[iTag], m_zeitkonto.Settings as TimeRangeSettings, true);
              break;

            case ts_DataZeitkonten.eFormula.FtamWerktag:
              zulagewert = WorkingOnHolydayMinutes(m_daten[iTag], m_zeitkonto.Settings as HolidaySettings);
              break;

            case ts_DataZeitkonten.eFormula.ArbeitszeitzuschlagNacht:
              zulagewert = GetTimeBetweenStartEndOfwork(m_daten[iTag], m_zeitkonto.Settings as TimeBetweenStartEndOfworkSettings);
              break;

            case ts_DataZeitkonten.eFormula.ReduzierungSchlafenszeit:
              // GetReduceSleep needs a previous day in the array.
              if (iTag > 0)
                zulagewert = GetReduceSleep(m_daten, iTag, ref forwardweekCount, m_zeitkonto.Settings as SleepTimeSettings);
              break;

            case ts_DataZeitkonten.eFormula.SoloFreiend:
              // GetSoloFree needs the two previous days.
              if (iTag > 1)
                zulagewert = GetSoloFree(m_daten[iTag], m_daten[iTag - 1], m_daten[iTag - 2], m_zeitkonto.Settings as TimeAccountSettings.SingleFreeDaySettings);
              break;

            case ts_DataZeitkonten.eFormula.FreieTageAsFlexFreeMondaySunday:
            case ts_DataZeitkonten.eFormula.UrlaubKrankheit:
            case ts_DataZeitkonten.eFormula.KrankFortzAll:
            case ts_DataZeitkonten.eFormula.FreizeitTbzStunden:
            case ts_DataZeitkonten.eFormula.FreizeitToZeitkontoStunden:
            case ts_DataZeitkonten.eFormula.FreizeitToZeitkontoTage:
            case ts_DataZeitkonten.eFormula.FreizeitToZeitkontoFromFreei:
            case ts_DataZeitkonten.eFormula.FreizeitFreie12Stunden:
            case ts_DataZeitkonten.eFormula.FreizeitFreie18Stunden:
              // These formulas book the account's own value through GetZeitkontoValue, with the
              // monthly credit on the first of each month.
              zulagewert = GetZeitkontoValue(m_daten[iTag], m_zeitkonto, currentDate);
              break;

            case ts_DataZeitkonten.eFormula.IstZeitkonto:
              // Uses the invalid account and counts in days unless this account is kept in
              // minutes.
              zulagewert = GetZeitkontoValue(m_daten[iTag], ts_DataZeitkonten_C.GetInvalid(), currentDate, m_zeitkonto.Einheit != ts_DataZeitkonten.zkEinheit.Minuten);
              break;

            case ts_DataZeitkonten.eFormula.Urlaub:
              zulagewert = GetZeitkontoValue(m_daten[iTag], ts_DataZeitkonten_C.GetLeave(), currentDate, m_zeitkonto.Einheit != ts_DataZeitkonten.zkEinheit.Minuten);
              break;

            case ts_DataZeitkonten.eFormula.UrlFtzuschlag:
              zulagewert = GetLeaveHoliday(m_daten[iTag], m_zeitkonto, currentDate);
              break;

            case ts_DataZeitkonten.eFormula.FtZuschlag:
              zulagewert = GetHoliday(m_daten[iTag], m_zeitkonto, currentDate);
              break;

            case ts_DataZeitkonten.eFormula.Zuschlaege5A21:
              zulagewert = GetBonusA21(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.Zuschlaege6A26:
              zulagewert = GetBonusA26(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.Zuschlaege7C3:
              zulagewert = GetBonusC3(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.Zuschlaege8C4:
              zulagewert = GetBonusC4(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.ZeitzuschlaegeC5:
              zulagewert = GetBonusC5(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.ZeitzuschlaegeC6:
              zulagewert = GetBonusC6(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.ZeitzuschlaegeC7:
              zulagewert = GetBonusC7(m_daten[iTag]);
              break;
            case ts_DataZeitkonten.eFormula.Lohnzulagen11Ausfall:
              zulagewert = GetUntimelyBreak(m_daten[iTag], m_zeitkonto.Settings as UntimelyBreakSettings);
              break;
            case ts_DataZeitkonten.eFormula.Ist_Soll_Zeitersatz:
              zulagewert = GetDebitActualFreeDayChange(m_daten, m_datenSoll[iTag], iTag, m_zeitkonto.Settings as TimeAccountSettings.DebitActualTimeAccountSettings);
              break;

            case ts_DataZeitkonten.eFormula.StundenExtraFreierTag:
              var minusHourValues = GetDailyMinusHours(m_daten[iTag], m_zeitkonto.Settings as TimeAccountSettings.HoursByDayTypeSettings);
              zulagewert = minusHourValues.Sum(n => n.Value);
              m_costUnitValues.AddRange(minusHourValues);
              break;

            case ts_DataZeitkonten.eFormula.ArbeitszeitZeitkontoMinuten:
              // Working minutes become negative hours; example: 480 minutes give -8.
              zulagewert = m_daten[iTag].TotalWorkingMinutes / 60f * -1;
              break;

            case ts_DataZeitkonten.eFormula.FreiWochentag:
              zulagewert = GetFreeDay(m_daten[iTag], currentDate, m_zeitkonto.Settings as FreeSettings);
              break;

            case ts_DataZeitkonten.eFormula.RuhepauseVorErfasst:
              var restPeriodValues = GetRestPeriod(m_daten[iTag], m_zeitkonto.Settings as RestPeriodSettings);
              zulagewert = restPeriodValues.Sum(n => n.Value);
              m_costUnitValues.AddRange(restPeriodValues);
              break;

            case ts_DataZeitkonten.eFormula.Zuschlaege9Vorfezu:
              var shiftStartBonusValues = GetBonusByShiftStart(m_daten[iTag], currentDate, m_zeitkonto.Settings as BonusByShiftStartSettings);
              zulagewert = shiftStartBonusValues.Sum(n => n.Value);
              m_costUnitValues.AddRange(shiftStartBonusValues);
              break;

            // Std_ans books the total working minutes; every other formula without a case gives 0.
            default:
              if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.Std_ans)
                zulagewert = m_daten[iTag].TotalWorkingMinutes;
              else
                zulagewert = 0;
              break;
          }


          m_ZulageProTag[iTag] = zulagewert;

          // With a working time model period, only days inside it count to the month, and only
          // when its end lies in the settlement period. Otherwise days in the settlement period
          // count.
          if (!workModelPeriod.IsEmpty)
          {
            if (workModelPeriod.ContainsDate(currentDate, false) && m_AbrZeitraum.ContainsDateTime(workModelPeriod.End))
            {
              UpdateMonthSum(iTag);
            }
          }
          else if (m_AbrZeitraum.ContainsDate(currentDate, false))
          {
            UpdateMonthSum(iTag);
          }
        }

        // SollZeit set its day value outside the block above, so its month sum is updated here.
        if (m_zeitkonto.Formula == ts_DataZeitkonten.eFormula.SollZeit)
        {
          if (m_AbrZeitraum.ContainsDate(currentDate, false))
          {
            UpdateMonthSum(iTag);
          }
        }
        // The week index moves on after each Sunday whether or not the day is visible, so weeks
        // run Monday to Sunday and a partial first week uses index 0.
        if (m_visiblePeriod.ContainsDate(currentDate, false))
          m_ZulageProWoche[iForCounter] += m_ZulageProTag[iTag];

        if (m_Zeitraum.Start.AddDays(iTag).DayOfWeek == DayOfWeek.Sunday)
          iForCounter++;
      }
    }

    private void UpdateMonthSum(int i)
    {
      // With m_numberOfDays set, a day with a positive value adds 1; in every other case the day
      // value itself is added.
      if (m_numberOfDays && m_ZulageProTag[i] > 0)
        m_ZulageMoSumme++;
      else
        m_ZulageMoSumme += m_ZulageProTag[i];
    }

    private List<CostUnitValue> GetDailyMinusHours(IDataDienstplanEintrag entry, TimeAccountSettings.HoursByDayTypeSettings settings)
    {
      var ergebnis = new List<CostUnitValue>(2);
      if (settings == null || entry == null)
        return ergebnis;

      var date = entry.Datum;
      var castDienstplanEntry = entry as DutyRosterEntryForCast;
      // Cast entries produce one value per cast shift and matching setting, filtered by day type
      // and optional activity types. Each value holds the shift's minutes inside the setting's
      // window, or 1 when not counted in minutes.
      if (castDienstplanEntry != null)
      {
        foreach (var cast in castDienstplanEntry.CastShifts)
        {
          foreach (var hoursSetting in settings.HoursByDayTypeSettingList.Where(n => IsMatchingDayType(n.DayType, date) && (n.ActivityTypes == null || n.ActivityTypes.Contains(cast.Activity.AuffTyp))))
          {
            var minutes = cast.Period.OverlapsMinutesWith(new Zeitraum(date.Add(hoursSetting.Start), date.Add(hoursSetting.End)));
            if (minutes > 0)
            {
              if (settings.InMinutes)
                ergebnis.Add(new CostUnitValue(cast.Activity, minutes));
              else
                ergebnis.Add(new CostUnitValue(cast.Activity, 1));
            }
          }
        }
      }
      else
      {
        // Ordinary entries produce one value: the break-adjusted minutes inside all matching
        // windows on the day, possibly 0.
        ergebnis.Add(new CostUnitValue(settings.HoursByDayTypeSettingList.Where(n => IsMatchingDayType(n.DayType, date)).Sum(e => GetOverlapsMinutes(entry, new Zeitraum(date.Add(e.Start), date.Add(e.End)))), new Zeitraum(entry.Datum)));
      }

      return ergebnis;
    }

    public static bool IsMatchingDayType(TimeAccountSettings.HoursByDayTypeSetting.DayTypes dayType, DateTime date)
    {
      // Feiertag matches any holiday, and a holiday still matches its weekday types too. Example:
      // a holiday Monday matches Feiertag, Montag and Werktag.
      if (dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Feiertag && ts_evt.BasicCache.IsHoliday(date))
        return true;

      // Werktag covers Monday to Friday; Saturday and Sunday match only their own type.
      switch (date.DayOfWeek)
      {
        case DayOfWeek.Sunday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Sonntag;
        case DayOfWeek.Monday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Montag || dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Werktag;
        case DayOfWeek.Tuesday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Dienstag || dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Werktag;
        case DayOfWeek.Wednesday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Mittwoch || dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Werktag;
        case DayOfWeek.Thursday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Donnerstag || dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Werktag;
        case DayOfWeek.Friday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Freitag || dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Werktag;
        case DayOfWeek.Saturday:
          return dayType == TimeAccountSettings.HoursByDayTypeSetting.DayTypes.Samstag;
        default:
          return false;
      }
    }

    private double GetDebitActualFreeDayChange(IDataDienstplanEintrag[] actualEntries, IDataDienstplanEintrag debitEntry, int i, TimeAccountSettings.DebitActualTimeAccountSettings settings)
    {
      if (actualEntries == null || debitEntry == null || settings == null)
        return 0;
      var actualEntry = actualEntries[i];
      // A planned free day that was worked gives the change value from the worked minutes.
      if (!debitEntry.HasArbeitszeit() && actualEntry.HasArbeitszeit())
      {
        return TimeAccountSettings.DebitActualTimeAccountTools.GetDebitActualChangeValue(actualEntry.WorkingMinutes, settings);
      }

      // Otherwise a work flag per day of the whole array is passed on, so the tool can judge the
      // day by the run of free days around index i.
      var anyWork = actualEntries.Select(e => e != null && e.HasArbeitszeit()).ToList();
      if (TimeAccountSettings.DebitActualTimeAccountTools.GetDebitActualFreeDayChangeByMinCountFreeDay(anyWork, i, settings, actualEntry.Datum))
      {
        return TimeAccountSettings.DebitActualTimeAccountTools.GetDebitActualChangeValue(actualEntry.WorkingMinutes, settings);
      }
      return 0;
    }
  }
}
