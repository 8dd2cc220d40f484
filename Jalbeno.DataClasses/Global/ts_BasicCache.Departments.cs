using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        /// <summary>The departments the user may enter roster data in.</summary>
        public IList<ts_DataDienstplanArten> DepartmentOfCurrentUserWrite
        {
            get { return DepartmentOfCurrentUser.Where(d => d.Permission == ePerm.Write).ToList(); }
        }
    }
}
