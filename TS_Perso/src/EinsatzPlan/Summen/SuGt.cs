/*
 * Produces a roster supplement column whose query depends on the requested sum kind: the time-zone
 * holiday supplement or the weekday supplement, both loaded through the shared loader.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuGt : DienstplanSum
    {
        public SuGt(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        { }
        protected override string Caption
        {
            get 
            { 
                return Properties.Resources.SuTage_SuGt_Caption; 
            }
        }

		public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
		{
            // Only SUPPLEMENT_TIMEZONE_HOLIDAY selects the time-zone query; every other sumart,
            // including unrelated ones, falls back to the weekday supplement query.
            SummenDAL.SumArt sumart2 = sumart == eSum.SUPPLEMENT_TIMEZONE_HOLIDAY ? SummenDAL.SumArt.SaGtZeitzonenzuschlag : SummenDAL.SumArt.SaGtWerktagszuschlag;
            LoadSumData(summen, contracts, sumart, sumart2);
		}
    }
}
