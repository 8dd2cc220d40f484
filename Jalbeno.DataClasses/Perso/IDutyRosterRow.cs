using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The row of a contract in a duty roster: its entries of the shown days and its sums.</summary>
    public interface IDutyRosterRow : IEnumerable<ts_DataDienstplanEintrag>
    {
        ts_DataPersContract Vertrag { get; }

        /// <summary>Whether the row is the first of its work area's rows.</summary>
        bool IsStartOfSection { get; }

        /// <summary>Whether the row is the last of its work area's rows.</summary>
        bool IsEndOfSection { get; }

        /// <summary>The first shown day.</summary>
        DateTime StartDate { get; }

        /// <summary>The Sunday the week sums end on.</summary>
        DateTime SumSundayDate { get; }

        /// <summary>The entry of the i-th shown day; null when there is none.</summary>
        ts_DataDienstplanEintrag this[int i] { get; }

        /// <summary>The entry of the day (looked up on the whole row); null when there is none.</summary>
        ts_DataDienstplanEintrag this[DateTime date] { get; }

        SumItem GetSum(eSum sum);

        SumItem GetFormulaSum(IFormulaConfiguration configuration);

        /// <summary>The index of the day among the shown days; -1 outside.</summary>
        int GetIndexOfDate(DateTime date);
    }
}
