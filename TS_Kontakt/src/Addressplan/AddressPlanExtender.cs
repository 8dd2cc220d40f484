/*
 * Supplies plan generator hooks that change nothing: before conditions it wraps the given base
 * font in a new FontFormat, after conditions it returns the incoming format as is, and it adds no
 * conditions.
 */
using System.Collections.Generic;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Conditions;

namespace Jalbeno.Kontakt.Addressplan
{
    public class AddressPlanExtender : IPlanGeneratorExtender
    {
        #region IPlanGeneratorExtender - Members

        public FontFormat GetFontFormatBeforeConditions(object data, IPlan plan, FontInfo baseFont)
        {
            var fontFormat = new FontFormat();
            fontFormat.Font = baseFont;
            return fontFormat;
        }

        public FontFormat GetFontFormatAfterConditions(object data, IPlan plan, FontFormat baseFormat)
        {
            return baseFormat;
        }

        /// <summary>
        /// A new empty list is returned on each call rather than null.
        /// </summary>
        public IEnumerable<ICondition> GetAdditionalConditions(object data, IPlanContent content)
        {
            return new List<ICondition>();
        }

        #endregion
    }
}
