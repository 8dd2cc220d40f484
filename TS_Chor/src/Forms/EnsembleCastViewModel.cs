/*
 * Holds the department selection, season and period an ensemble cast view is built for, plus a
 * private array of day column sets.
 */
using Jalbeno.DataClasses.Perso;
using Jalbeno.Chor.Properties;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Chor.Forms
{
    public class EnsembleCastViewModel
    {
        public ts_DataDienstplanArten Departments { get; set; }
        public ts_DataSpielzeit Season { get; set; }
        public Zeitraum Period { get; set; }


        private DayColSet[] DayCols { get; set; }


    }
}
