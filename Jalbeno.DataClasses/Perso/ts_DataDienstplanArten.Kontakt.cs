using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanArten
    {
        /// <summary>The right of the user to enter data in the department: the right in its group in the staff area.</summary>
        public SQLRight PermissionDataEntry
        {
            get
            {
                GroupRight right = ts_evt.Security == null ? GroupRight.Write : ts_evt.Security.User.RightInGroup(Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Perso);
                return right >= GroupRight.Write ? SQLRight.Write : right == GroupRight.Read ? SQLRight.Read : SQLRight.None;
            }
        }

        /// <summary>The bonus types the department uses.</summary>
        public List<ts_DataZulagenDienstplanArt> Bonuses
        {
            get { return new ts_DataZulagenDienstplanArt_C(Connection, new[] { DienstplanArtenID }); }
        }
    }
}
