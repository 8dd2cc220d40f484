using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Perso.BedarfsPlan
{
    /// <summary>The count-downs of productions, and the user's rights on them from the database's privileges.</summary>
    public class CountDownManager : ICountDownManager
    {
        public IList<ts_DataCountDown> GetCountDowns(ts_DataStueck production, ts_DataCountDownArt countDownType)
        {
            return new ts_DataCountDown_C(ts_evt.aktConnection, production, null, countDownType);
        }

        /// <summary>Planning a count-down writes activities and their roles.</summary>
        public bool CurrentUserCanApplyCountDowns()
        {
            return ts_Security.GetPermission("Auff") == SQLRight.Write && ts_Security.GetPermission("BesetzungStd") == SQLRight.Write;
        }

        public bool CurrentUserCanWriteCountDowns()
        {
            return ts_Security.GetPermission("CountDown") == SQLRight.Write;
        }
    }
}
