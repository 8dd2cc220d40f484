using System.Collections.Generic;
using Jalbeno.Framework.Conditions;

namespace Jalbeno.Framework
{
    /// <summary>
    /// A content of a plan column: the field (ContentPath) whose value is put into ContentFormat at
    /// "[value]", with the field's settings, font, conditions and layout settings.
    /// </summary>
    public interface IPlanContent
    {
        bool CharsNotContentAddicted { get; }

        string ContentFormat { get; }

        object ContentSettings { get; }

        string ContentPath { get; }

        FontInfo FontInfo { get; }

        IList<ICondition> Conditions { get; }

        object LayoutSettings { get; }
    }
}
