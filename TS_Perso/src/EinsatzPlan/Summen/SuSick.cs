/*
 * Produces the roster's sick-day column: it prepares time-account corrections under the
 * drWeiterbildung formula, then loads the SickDays query into the matrix through the shared
 * loader.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuSick : DienstplanSum
    {
        public SuSick(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuTage_SuSick_Caption; }
        }


        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.drWeiterbildung);

            // Corrections are prepared under the requested sumart, while the sick-day sums always
            // go into the fixed eSum.SICK slot.
            LoadSumData(summen, contracts, eSum.SICK, SummenDAL.SumArt.SickDays);
        }

    }
}
