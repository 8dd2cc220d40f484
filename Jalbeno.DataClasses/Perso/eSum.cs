/*
 * A long-based flags enum, so a set of sums is combined with the | operator and up to 63 distinct
 * bits fit. The members with a bit of their own run from 1L << 0 to 1L << 59. Every member after
 * _nil reuses one of those values or None, so an alias and its target are the same value and can't
 * be told apart at run time.
 */
using System;
using System.ComponentModel;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// The sums of the duty roster (one bit a sum, so a set of sums to load is one value). Several
    /// names stand for the same sum: the German and English names, and the key a loader stores its
    /// result under. The sums of the roster's columns carry their column caption as Description.
    /// </summary>
    [Flags]
    public enum eSum : long
    {
        None = 0,
        Az = 1L << 0,
        Ueberstd = 1L << 1,
        [Description("Leave")]
        Urlaub = 1L << 2,
        Krank = 1L << 3,
        Krank2 = 1L << 4,
        Krankheit = 1L << 5,
        Haftung = 1L << 6,
        HaftungSaamstag = 1L << 7,
        Anwesenheit = 1L << 8,
        Wachtau = 1L << 9,
        Nachtarbeit = 1L << 10,
        Weihnachten = 1L << 11,
        Ak = 1L << 12,
        Freizeit = 1L << 13,
        DaysYearCreditByWorkableWeek = 1L << 14,
        Feiertag = 1L << 15,
        Fahrpauschale = 1L << 16,
        Dreischichter = 1L << 17,
        Zweischichter = 1L << 18,
        Jubilaum = 1L << 19,
        /// <summary>
        /// AK has its own bit, different from Ak above, although the two names differ only by case.
        /// </summary>
        AK = 1L << 20,
        HoursYearDebit = 1L << 21,
        DaysYearDebit = 1L << 22,
        AkTag = 1L << 23,
        AkNacht = 1L << 24,
        AkFruh = 1L << 25,
        AkSpat = 1L << 26,
        AkNacht9 = 1L << 27,
        ShiftStarts = 1L << 28,
        SuSchicht_Morning_Einsaetze_Prz = 1L << 29,
        SuSchicht_Midday_Einsaetze_Prz = 1L << 30,
        SuSchicht_Evening_Einsaetze_Prz = 1L << 31,
        SuSchicht_Night_Einsaetze_Prz = 1L << 32,
        UrlaubStunden = 1L << 33,
        SumAllExceptEarning = 1L << 34,
        Overtime125 = 1L << 35,
        Sum = 1L << 36,
        OvertimeWithDeductedMinutes = 1L << 37,
        Overtime50Percent = 1L << 38,
        OvertimeNightduty = 1L << 39,
        NoOvertime = 1L << 40,
        NumberVaction = 1L << 41,
        ArbeitsplanSumme = 1L << 42,
        HolidayPaybackVaction = 1L << 43,
        FT_geschuldet = 1L << 44,
        SimpelServiceSum = 1L << 45,
        WorkingTimeSum = 1L << 46,
        MinutesForShortServices = 1L << 47,
        ShiftsPerDayThree = 1L << 48,
        ShiftsPerDay = 1L << 49,
        WorkedSundays = 1L << 50,
        [Description("Month")]
        MoAz = 1L << 51,
        [Description("Week")]
        WoAz = 1L << 52,
        [Description("Year")]
        JahrAz = 1L << 53,
        [Description("Double week")]
        AzDoppelWoche = 1L << 54,
        [Description("Split duties")]
        GeteilterDienstDW = 1L << 55,
        [Description("Current leave")]
        AktUrlaub = 1L << 56,
        [Description("Plus/minus")]
        PlusMinus = 1L << 57,
        [Description("Double duties")]
        Doppeldienste = 1L << 58,
        /// <summary>
        /// Dreiteiler holds the last bit in use, so a new sum with its own value takes 1L &lt;&lt;
        /// 60.
        /// </summary>
        [Description("Three-part")]
        Dreiteiler = 1L << 59,
        /// <summary>
        /// Enum.ToString on a value with several names may return any of them, so code that finds a
        /// Description through the name can reach a member that lacks the attribute.
        /// </summary>
        _nil = None,
        NoSum = None,
        Zeitkonto = Ueberstd,
        SICK = Krank,
        FREE_SA = Anwesenheit,
        [Description("Saturdays")]
        SaTage = Anwesenheit,
        SummeFeiertag = Wachtau,
        [Description("Sundays")]
        SoTage = Nachtarbeit,
        FREE_WE = Weihnachten,
        [Description("Weekends")]
        Wochenende = Weihnachten,
        FREE_FORCE = Feiertag,
        [Description("Holidays")]
        Feiertage = Feiertag,
        /// <summary>
        /// Four names share the Feiertag bit: Feiertag, FREE_FORCE, Feiertage and Holiday, and only
        /// Feiertage carries a Description.
        /// </summary>
        Holiday = Feiertag,
        SUPPLEMENT_TIMEZONE_HOLIDAY = Fahrpauschale,
        /// <summary>
        /// AKTag is an alias of AkTag, unlike AK and Ak.
        /// </summary>
        AKTag = AkTag,
        SuSchicht_Morning_Einsaetze = AkFruh,
        [Description("Early")]
        Fruehschicht = AkFruh,
        SuSchicht_Midday_Einsaetze = AkTag,
        [Description("Middle")]
        Mittelschichten = AkTag,
        SuSchicht_Evening_Einsaetze = AkSpat,
        [Description("Late")]
        Spaetschichten = AkSpat,
        SuSchicht_Night_Einsaetze = AkNacht,
        [Description("Night")]
        Nachtschichten = AkNacht,
        [Description("Early %")]
        FruehschichtvH = SuSchicht_Morning_Einsaetze_Prz,
        [Description("Middle %")]
        MittelschichtvH = SuSchicht_Midday_Einsaetze_Prz,
        [Description("Late %")]
        SpaetschichtenvH = SuSchicht_Evening_Einsaetze_Prz,
        [Description("Night %")]
        NachtschichtenvH = SuSchicht_Night_Einsaetze_Prz,
        [Description("Short free")]
        ShortFree = DaysYearCreditByWorkableWeek,
        [Description("Days off")]
        FreieTage = Freizeit,
        [Description("Sundays worked")]
        WorkSo = WorkedSundays,
        [Description("Anniversary")]
        Jubilee = Jubilaum,
        [Description("Berlin days")]
        AKDaysBerlin = AK,
        [Description("Debit days")]
        YearDebitDays = DaysYearDebit,
        [Description("Debit hours")]
        YearDebitHours = HoursYearDebit,
        Vacation = Urlaub,
        Week = WoAz,
        SaldoAzU = PlusMinus,
        t_Null = None,
        none = None,
        NULL = None,
        /// <summary>
        /// These names all equal None. As flags they test as absent in every value, and HasFlag
        /// with any of them is always true.
        /// </summary>
        Text = None,
        Cache = None,
        UnbezStdBegin = None,
        UnbezStdEnd = None,
        /// <summary>
        /// Total, Stunden and Range all equal Az, bit 0.
        /// </summary>
        Total = Az,
        Stunden = Az,
        Range = Az,
        Tagessoll = ArbeitsplanSumme,
        FreeDayPool = Freizeit,
        /// <summary>Both sums of the hours: the working time and the overtime.</summary>
        Both = Az | Ueberstd,
        /// <summary>
        /// Übernahme_Dienstplan is the same bit as Ueberstd and Zeitkonto, so Both, 1 | 2 = 3,
        /// contains all three names. The test (x &amp; Both) == Both needs both bits set.
        /// </summary>
        Übernahme_Dienstplan = Ueberstd
    }
}
