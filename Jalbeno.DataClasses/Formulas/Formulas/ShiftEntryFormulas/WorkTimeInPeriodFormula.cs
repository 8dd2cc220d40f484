using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas
{
    /// <summary>The minutes worked inside a daily time window, summed per contract.</summary>
    public class WorkTimeInPeriodFormula : IFormula
    {
        private readonly Dictionary<ts_DataPersContract, double> m_values = new Dictionary<ts_DataPersContract, double>();

        /// <summary>A formula of the duty roster's entries: offered in the roster (Dispo) and the staff views (Perso).</summary>
        public ts_Module Modul
        {
            get { return ts_Module.Dispo | ts_Module.Perso; }
        }

        /// <summary>The minutes of the entry's shifts inside the window of the entry's day and of the day before (a window over midnight).</summary>
        public static int GetEntryResult(WorkTimeInPeriodFormulaParameter parameter, IDataDienstplanEintrag entry)
        {
            if (entry == null)
                return 0;
            var windows = new List<Zeitraum>();
            for (int day = -1; day <= 0; day++)
            {
                var date = entry.Datum.Date.AddDays(day);
                var to = parameter.To > parameter.From ? date.Add(parameter.To) : date.AddDays(1).Add(parameter.To);
                windows.Add(new Zeitraum(date.Add(parameter.From), to));
            }
            return entry.GetWorkShifts().Where(s => s.AbsentShift == null && s.Period != null)
                .Sum(s => windows.Sum(w => w.OverlapsMinutesWith(s.Period.Value)));
        }

        public void Reset()
        {
            m_values.Clear();
        }

        public void Calculate(object model, object parameter)
        {
            var calculationModel = (ShiftEntryFormulaCalculationModel)model;
            var formulaParameter = (WorkTimeInPeriodFormulaParameter)parameter;
            foreach (var row in calculationModel.Rows)
            {
                m_values[row.Key] = row.Value.Sum(e => GetEntryResult(formulaParameter, e)) / 60.0;
            }
        }

        public double GetValue(object key)
        {
            double value;
            return m_values.TryGetValue(((ShiftEntryFormulaValueModel)key).Contract, out value) ? value : 0;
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
