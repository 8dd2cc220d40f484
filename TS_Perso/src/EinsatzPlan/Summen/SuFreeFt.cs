/*
 * Produces the roster column for the FreeFt free days: it prepares time-account corrections under
 * the dlAnrechnungveraenderbar formula, then loads the FreeFt query result through the shared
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
    public class SuFreeFt : DienstplanSum
    {
        public SuFreeFt(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuTage_SuFreeFt_Caption; }
        }


		public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
		{
			MakeDictContractWithKorr(contracts, summen, sumart, ts_DataZeitkonten.eFormula.dlAnrechnungveraenderbar);

			// The corrections are prepared under the requested sumart, while the sums always go
			// into the fixed eSum.FREE_FORCE slot.
			LoadSumData(summen, contracts, eSum.FREE_FORCE, SummenDAL.SumArt.FreeFt);
		}

    }
}
