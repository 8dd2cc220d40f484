/*
 * Carries the settings of one plan column's content as settable properties with no logic or
 * checks; unset references stay null.
 */
using System.Collections.Generic;
using Jalbeno.Framework.Conditions;

namespace Jalbeno.Framework
{
    /// <summary>A content of a plan column (see <see cref="IPlanContent"/>).</summary>
    public class PlanContent : IPlanContent
    {
        public bool CharsNotContentAddicted { get; set; }

        public string ContentFormat { get; set; }

        public object ContentSettings { get; set; }

        public string ContentPath { get; set; }

        public FontInfo FontInfo { get; set; }

        public IList<ICondition> Conditions { get; set; }

        public object LayoutSettings { get; set; }
    }
}
