/*
 * Produces the roster column for free Saturdays: it supplies a resource caption and loads the
 * SaFrei query result into the matrix through the shared loader.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuFreeSa : DienstplanSum
    {
        public SuFreeSa(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuTage_SuFreeSa_Caption; }
        }


        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            // The requested sumart is ignored, because results always go into eSum.FREE_SA, and
            // the extra true argument is passed to the loader.
            LoadSumData(summen, contracts, eSum.FREE_SA, SummenDAL.SumArt.SaFrei, true);
        }

    }
}
