using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        /// <summary>The departments of the duty roster the user may see: those whose group the user has a right in, by name.</summary>
        public IList<ts_DataDienstplanArten> DepartmentOfCurrentUser
        {
            get
            {
                var groups = new HashSet<int>(ts_evt.Security.User.UserGroups.Select(g => g.GruppeID));
                return GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanArten).Where(d => d.GruppeID != null && groups.Contains(d.GruppeID.Value)).OrderBy(d => d.Name).ToList();
            }
        }

        /// <summary>The departments the user may enter roster data in.</summary>
        public IList<ts_DataDienstplanArten> DepartmentOfCurrentUserWrite
        {
            get { return DepartmentOfCurrentUser.Where(d => d.Permission == ePerm.Write).ToList(); }
        }
    }
}
