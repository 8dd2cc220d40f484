using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// A day of a contract in a duty roster, as the time sheets read it: up to three shifts (times and
    /// shift or absence types), the minutes worked and credited, the day's regular time.
    /// </summary>
    public interface IDataDienstplanEintrag
    {
        DateTime Datum { get; }

        ts_DataPersContract Vertrag { get; }

        int VertragsNr { get; }

        int DienstplanEintragArtId { get; }

        ts_DataDienstplanEintragArt DienstplaneintragArt { get; }

        /// <summary>The start of the shifts (with their dates; an end before its start lies on the next day).</summary>
        DateTime? V1 { get; }

        DateTime? V2 { get; }

        DateTime? V3 { get; }

        DateTime? B1 { get; }

        DateTime? B2 { get; }

        DateTime? B3 { get; }

        /// <summary>The shift or absence types of the shifts.</summary>
        ts_DataAZTypen Azt1 { get; }

        ts_DataAZTypen Azt2 { get; }

        ts_DataAZTypen Azt3 { get; }

        string Bemerkung { get; }

        /// <summary>The shifts are counted without breaks.</summary>
        bool NoPause { get; }

        /// <summary>The minutes worked (the shifts less their breaks).</summary>
        int WorkingMinutes { get; }

        /// <summary>The minutes worked and credited for absences.</summary>
        int TotalWorkingMinutes { get; }

        /// <summary>The regular working minutes of the day (the debit).</summary>
        int RegularWorkingTimeMinutes { get; }

        /// <summary>The minutes credited for the absence of the first and the second shift.</summary>
        int WorkingMinutesShift1 { get; }

        int WorkingMinutesShift2 { get; }

        /// <summary>The holiday value: 1 for a holiday worked, -1 for a day off taken for one, 100 for a holiday paid out; 0 otherwise.</summary>
        double Ft { get; }

        /// <summary>The holiday of the day; null when it is none.</summary>
        ts_DataFeiertag Feiertag { get; }

        /// <summary>The free days the entry counts (1 for a free day, 0.5 for half of one).</summary>
        double FreeCount { get; }

        /// <summary>The working percentage of the contract on the day.</summary>
        double WorkPercent { get; }

        /// <summary>The number of shifts with times.</summary>
        int CountWorkShifts { get; }

        /// <summary>The first start and the last end of the shifts (the date only when there are none).</summary>
        DateTime Start { get; }

        DateTime End { get; }

        int DienstplanID { get; }

        string ShiftNote2 { get; }

        string ShiftNote3 { get; }

        bool AzBerechnen { get; }

        /// <summary>The days off the entry earns.</summary>
        double DayOffCredit { get; }

        /// <summary>An entry without shift times, types and notes.</summary>
        bool IsEmpty { get; }

        bool IsFree { get; }

        ts_DataAZTypen GetAzTyp(ts_Schicht shift);

        int GetNumberOfShifts();

        bool HasArbeitszeit();

        bool HasSingleAzTyp();

        bool IstLeer(ts_Schicht shift);

        DateTime? GetFirstVon();

        DateTime? GetLatestBis();

        Zeitraum? GetPeriodOfShift(ts_Schicht shift);

        /// <summary>The period of the index-th shift (0 the first).</summary>
        Zeitraum? GetPeriodOfShift(int index);

        /// <summary>The type of the index-th shift (0 the first).</summary>
        ts_DataAZTypen GetAzTyp(int index);

        IList<WorkShift> GetWorkShifts();

        /// <summary>The bonuses booked on the entry.</summary>
        IList<ts_DataZulagenDienstplan> ZulagenWert { get; }

        int GetPresentWorkingMinutes();

        bool ContainsZeitkonto(ts_DataZeitkonten.eFormula formula, bool everyDay);

        bool ContainsZeitkonto(ts_DataZeitkonten account, bool everyDay);
    }
}
