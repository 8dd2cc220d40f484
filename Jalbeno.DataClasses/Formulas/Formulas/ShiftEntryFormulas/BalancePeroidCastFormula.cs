using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Formulas.Formulas;
using Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>
    /// Counts the casts of each contract in the balance period: the whole period, the part up to today
    /// (ToDate) or the last week or month of it, as the parameter says.
    /// </summary>
    public class BalancePeroidCastFormula : IFormula
    {
        private readonly Dictionary<ts_DataPersContract, double> m_values = new Dictionary<ts_DataPersContract, double>();

        /// <summary>A formula of the duty roster's entries: offered in the roster (Dispo) and the staff views (Perso).</summary>
        public ts_Module Modul
        {
            get { return ts_Module.Dispo | ts_Module.Perso; }
        }

        /// <summary>The step from the start of one period to the start of the next.</summary>
        public static Func<DateTime, DateTime> GetAddingPeriodFunc(BalancePeroidCastFormulaParameter parameter)
        {
            if (parameter.PeriodType == PeriodType.Month)
                return d => d.AddMonths(1);
            return d => d.AddDays(7);
        }

        /// <summary>Whether the activity counts for the count type.</summary>
        public static bool Counts(ts_DataAuff activity, CastCountType countType)
        {
            bool isPerformance = activity.AuffTyp != null && activity.AuffTyp.Category == ts_Category.Performance;
            switch (countType)
            {
                case CastCountType.Performances:
                    return isPerformance;
                case CastCountType.Rehearsals:
                    return !isPerformance;
                case CastCountType.TripToRehearsal:
                    return !isPerformance && activity.Buehne != null && activity.Buehne.IsTourPerformanceStage;
                default:
                    return true;
            }
        }

        public void Reset()
        {
            m_values.Clear();
        }

        public void Calculate(object model, object parameter)
        {
            var castModel = (CastCountingFormulaModel)model;
            var formulaParameter = parameter as BalancePeroidCastFormulaParameter ?? new BalancePeroidCastFormulaParameter();
            Zeitraum period = castModel.Period;
            if (!castModel.DisablePeriodCalculations)
            {
                if (formulaParameter.PeriodType == PeriodType.ToDate && DateTime.Today < period.End)
                {
                    period = new Zeitraum(period.Start, DateTime.Today);
                }
                else if (formulaParameter.PeriodType == PeriodType.Week || formulaParameter.PeriodType == PeriodType.Month)
                {
                    var adding = GetAddingPeriodFunc(formulaParameter);
                    DateTime start = period.Start;
                    while (adding(start) <= period.End)
                        start = adding(start);
                    period = new Zeitraum(start, period.End);
                }
            }
            var activities = new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(period))
                .Where(a => Counts(a, formulaParameter.CountType)).Select(a => a.AuffNr).ToHashSet();
            foreach (var contractCasts in castModel.ContractsWithCasts)
            {
                m_values[contractCasts.Key] = contractCasts.Value.Count(c => activities.Contains(c.AuffNr));
            }
        }

        /// <summary>The count of a contract; the key is the contract or a ShiftEntryFormulaValueModel.</summary>
        public double GetValue(object key)
        {
            var valueModel = key as ShiftEntryFormulaValueModel;
            var contract = valueModel != null ? valueModel.Contract : (ts_DataPersContract)key;
            double value;
            return m_values.TryGetValue(contract, out value) ? value : 0;
        }

        public Color GetFormat(object key, object parameter)
        {
            return Color.Empty;
        }

        public string InformationText(object key)
        {
            return null;
        }
    }
}
