using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_DataGroup
    {
        /// <summary>The first module group of staff planning the user may write in; null when there is none.</summary>
        public static ts_DataGroup TheaPersoFirsWriteRole
        {
            get
            {
                return ts_evt.Security.User.UserGroups
                    .Where(g => g.Gruppe != null && g.Gruppe.Modul == ts_Module.Perso && g.Schreiben == GroupRight.ReadWrite)
                    .Select(g => g.Gruppe).OrderBy(g => g.GruppeID).FirstOrDefault();
            }
        }
    }
}
