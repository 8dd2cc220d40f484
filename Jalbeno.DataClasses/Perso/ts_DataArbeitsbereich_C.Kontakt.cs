using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataArbeitsbereich_C
    {
        /// <summary>The work areas of the departments of the module (onlyOfCurrentUser: of the user's departments), by name.</summary>
        public ts_DataArbeitsbereich_C(TsDBA connection, bool onlyOfCurrentUser, ts_Module module)
        {
            AddRange(new ts_DataDienstplanArten_C(connection, onlyOfCurrentUser, module).SelectMany(d => d.Arbeitsbereiche).OrderBy(a => a.Name));
        }
    }
}
