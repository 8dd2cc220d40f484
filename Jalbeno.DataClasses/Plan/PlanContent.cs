using System.Collections.Generic;
using Jalbeno.Framework;
using Jalbeno.Framework.Conditions;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>A part of a plan's cell as the plan service lays it out.</summary>
    public class PlanContent : IPlanContent
    {
        public string ContentPath { get; set; }

        public string ContentFormat { get; set; }

        public object ContentSettings { get; set; }

        public bool CharsNotContentAddicted { get; set; }

        public FontInfo FontInfo { get; set; }

        public IEnumerable<ICondition> Conditions { get; set; }

        public PlanLayoutSettings LayoutSettings { get; set; }
    }
}
