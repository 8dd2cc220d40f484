using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The layout of a part of a plan's cell: its font.</summary>
    public class PlanLayoutSettings
    {
        public FontInfo FontInfo { get; set; }
    }
}
