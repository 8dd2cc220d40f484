using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The scenes played in an activity (ts_DataAuff.CastedScenes).</summary>
    public class ActivityScenes : List<ts_DataActivityScene>
    {
        internal ActivityScenes(IEnumerable<ts_DataActivityScene> scenes)
        {
            AddRange(scenes);
        }
    }
}
