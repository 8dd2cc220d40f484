using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZeitkonten
    {
        /// <summary>The bonus types counted in the account (Zulagen.ZeitKtoNr), from the cached bonus types.</summary>
        public IList<ts_DataZulagen> Zulagen
        {
            get
            {
                var ids = new HashSet<int>(Connection.Load("SELECT ZulageID FROM Zulagen WHERE ZeitKtoNr = @p0", r => r.GetInt32(0), ZeitKtoNr));
                return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).Where(z => ids.Contains(z.ZulageID)).ToList();
            }
        }
    }
}
