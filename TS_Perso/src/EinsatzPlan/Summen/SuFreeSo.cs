/*
 * Fills the free-Sundays column by passing the free-Sunday sum kind to the base class's shared
 * loading routine.
 */
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Summen;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SuFreeSo : DienstplanSum
    {
        public SuFreeSo(PeriodMonth abschluss, Zeitraum period, ts_DataDienstplanEintragArt eintragArt)
            : base(abschluss, period, eintragArt, false)
        {
        }
        protected override string Caption
        {
            get { return Resources.SuTage_SuFreeSo_Caption; }
        }

        public override void LoadData(SummenMatrix summen, ts_DataPersContract[] contracts, eSum sumart)
        {
            // The final flag is true only when the requested column is SummeFeiertag, so this
            // class also serves that column.
            this.LoadSumData(summen, contracts, sumart, SummenDAL.SumArt.eSummeFreiSonntag, sumart == eSum.SummeFeiertag);
        }
    }
}
