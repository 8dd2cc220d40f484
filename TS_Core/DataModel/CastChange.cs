using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.DataModel
{
    /// <summary>A cast entry to save (NewCast), replacing another one (OldCast, none for a plain new cast), with the note for the activity's history.</summary>
    public class CastChange
    {
        public CastChange(ts_DataBesetzungData newCast, ts_DataBesetzungData oldCast = null)
        {
            NewCast = newCast;
            OldCast = oldCast;
        }

        public ts_DataBesetzungData NewCast { get; private set; }

        public ts_DataBesetzungData OldCast { get; private set; }

        public string HistoryNote { get; set; }
    }
}
