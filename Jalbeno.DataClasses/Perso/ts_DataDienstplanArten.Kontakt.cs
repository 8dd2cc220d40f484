/*
 * Adds a lookup of the bonus types assigned to a department. Every read runs a new query on the
 * department's connection, so the result is not cached.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanArten
    {
        /// <summary>The bonus types the department uses.</summary>
        public List<ts_DataZulagenDienstplanArt> Bonuses
        {
            get { return new ts_DataZulagenDienstplanArt_C(Connection, new[] { DienstplanArtenID }); }
        }
    }
}
