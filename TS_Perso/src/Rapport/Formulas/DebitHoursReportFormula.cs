/*
 * Report formula for debit hours that relies on the base constructor's checks and array setup but
 * calculates no bonus, so per-day, per-week and sum values all stay zero.
 */
namespace Jalbeno.Perso.Rapport.Formulas
{
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Framework.Annotations;

    public class DebitHoursReportFormula : RapportFormeln
    {
        public DebitHoursReportFormula([NotNull] ts_DataZeitkonten zeitkonto, Zeitraum period, YearMonth abrYearMonth, [NotNull] ts_DataPersContract contract, [NotNull] IDataDienstplanEintrag[] daten)
            : base(zeitkonto, period, abrYearMonth, contract, daten)
        {
        }

        /// <summary>
        /// Left empty, so the zero-filled arrays allocated by the base class are returned as they
        /// are.
        /// </summary>
        public override void ComputeZulagen()
        {
        }
    }
}
