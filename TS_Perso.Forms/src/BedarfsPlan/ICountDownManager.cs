using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso.PersBedarf;

namespace Jalbeno.Perso.BedarfsPlan
{
    /// <summary>The count-downs of productions and the user's rights on them.</summary>
    public interface ICountDownManager
    {
        IList<ts_DataCountDown> GetCountDowns(ts_DataStueck production, ts_DataCountDownArt countDownType);

        /// <summary>Whether the user may plan count-downs for activities.</summary>
        bool CurrentUserCanApplyCountDowns();

        /// <summary>Whether the user may change the count-down templates.</summary>
        bool CurrentUserCanWriteCountDowns();
    }
}
