namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The layer of the plan an activity lies on (table Auff, column Layer); NONE for no layer.</summary>
    public enum ts_AuffLayer
    {
        NONE = 0,
        /// <summary>The activities of the plan itself (no other layer asked for).</summary>
        Regular = NONE,
        Layer1 = 1,
        Layer2 = 2,
        Layer3 = 3
    }
}
