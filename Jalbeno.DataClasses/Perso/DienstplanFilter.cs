using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Selects duty roster entries of a period, of one contract when set.</summary>
    public partial class DienstplanFilter
    {
        public DienstplanFilter(Zeitraum period)
        {
            Period = period;
        }

        public Zeitraum Period { get; private set; }

        public ts_DataPersContract Contract { get; set; }
    }
}
