using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The layout of a part of a plan's cell: its font.</summary>
    public class PlanLayoutSettings
    {
        public FontInfo FontInfo { get; set; }

        /// <summary>Whether the text around the value is left out with an empty value.</summary>
        public bool CharsContentAddicted { get; set; }
    }
}
