using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A range of months and the kinds of month values wanted in it (all kinds when Type is null).</summary>
    public class PeriodTypens
    {
        public PeriodMonth PeriodMonth { get; set; }

        public IEnumerable<ts_DataZeitkontenMonat.eZmType> Type { get; set; }
    }
}
