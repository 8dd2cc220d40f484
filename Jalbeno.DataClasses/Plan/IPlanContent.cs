using System.Collections.Generic;
using Jalbeno.Framework;
using Jalbeno.Framework.Conditions;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>A part of a plan's cell: the field it shows, in a text ("[value]" stands for the value), with its settings and font.</summary>
    public interface IPlanContent
    {
        string ContentPath { get; }

        string ContentFormat { get; }

        /// <summary>The settings handed to the field.</summary>
        object ContentSettings { get; }

        /// <summary>Whether the text is shown also when the field has no value.</summary>
        bool CharsNotContentAddicted { get; }

        FontInfo FontInfo { get; }

        IEnumerable<ICondition> Conditions { get; }

        PlanLayoutSettings LayoutSettings { get; }
    }
}
