/*
 * Produces the roster's cumulated free-days column: it supplies a resource caption and fills the
 * matrix through the shared loader with the FreeKumuliert query.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuFree : DienstplanSum
    {
        public SuFree(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        { }
        protected override string Caption
        {
            get { return Properties.Resources.SuTage_SuFree_Caption; }
        }


        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            // The caller's sumart is passed on unchanged, so the column fills whichever sum slot
            // it was requested for.
            LoadSumData(summen, contracts, sumart, SummenDAL.SumArt.FreeKumuliert);
        }

    }
}
