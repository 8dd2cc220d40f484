using System.ComponentModel;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The layer of the plan an activity lies on (table Auff, column Layer); NONE for no layer.</summary>
    public enum ts_AuffLayer
    {
        [Description("No layer")]
        NONE = 0,
        /// <summary>The activities of the plan itself (no other layer asked for).</summary>
        Regular = NONE,
        [Description("Layer 1")]
        Layer1 = 1,
        [Description("Layer 2")]
        Layer2 = 2,
        [Description("Layer 3")]
        Layer3 = 3
    }
}
