using System;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// The sums of the duty roster (one bit a sum, so a set of sums to load is one value), one name a
    /// sum.
    /// </summary>
    [Flags]
    public enum eSum : long
    {
        None = 0,
        Az = 1L << 0,
        Zeitkonto = 1L << 1,
        Urlaub = 1L << 2,
        Krank = 1L << 3,
        Krank2 = 1L << 4,
        Krankheit = 1L << 5,
        Haftung = 1L << 6,
        HaftungSaamstag = 1L << 7,
        SaTage = 1L << 8,
        Wachtau = 1L << 9,
        Nachtarbeit = 1L << 10,
        Wochenende = 1L << 11,
        Ak = 1L << 12,
        Freizeit = 1L << 13,
        ShortFree = 1L << 14,
        Feiertag = 1L << 15,
        Fahrpauschale = 1L << 16,
        Dreischichter = 1L << 17,
        Zweischichter = 1L << 18,
        Jubilaum = 1L << 19,
        AKDaysBerlin = 1L << 20,
        HoursYearDebit = 1L << 21,
        DaysYearDebit = 1L << 22,
        Mittelschichten = 1L << 23,
        Nachtschichten = 1L << 24,
        Fruehschicht = 1L << 25,
        Spaetschichten = 1L << 26,
        AkNacht9 = 1L << 27,
        ShiftStarts = 1L << 28,
        FruehschichtvH = 1L << 29,
        MittelschichtvH = 1L << 30,
        SpaetschichtenvH = 1L << 31,
        NachtschichtenvH = 1L << 32,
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
        MoAz = 1L << 51,
        Week = 1L << 52,
        JahrAz = 1L << 53,
        AzDoppelWoche = 1L << 54,
        GeteilterDienstDW = 1L << 55,
        AktUrlaub = 1L << 56,
        SaldoAzU = 1L << 57,
        Doppeldienste = 1L << 58,
        Dreiteiler = 1L << 59,
        /// <summary>Both sums of the hours: the working time and the overtime.</summary>
        Both = Az | Zeitkonto
    }
}
