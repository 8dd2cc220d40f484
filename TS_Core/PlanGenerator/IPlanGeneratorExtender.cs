using System.Collections.Generic;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Conditions;

namespace Jalbeno.Core.PlanGenerator
{
    /// <summary>What a kind of plan adds to the plan service: the font of a part before and after its conditions, and further conditions.</summary>
    public interface IPlanGeneratorExtender
    {
        FontFormat GetFontFormatBeforeConditions(object data, IPlan plan, FontInfo baseFont);

        FontFormat GetFontFormatAfterConditions(object data, IPlan plan, FontFormat baseFormat);

        IEnumerable<ICondition> GetAdditionalConditions(object data, IPlanContent content);
    }
}
