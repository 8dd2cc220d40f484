using System.Drawing;
using System.Text.RegularExpressions;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Document;

namespace Jalbeno.Core.PlanGenerator
{
    /// <summary>
    /// The IPlanService registered by the program start: a part becomes a text element of its text
    /// with "[value]" replaced by the field's value, in the font the extender makes of the part's
    /// font; a field without a value shows nothing unless the part keeps its text.
    /// </summary>
    public class PlanService : IPlanService
    {
        public IElement CreateElement<T>(IPlanContent content, IConverter<T> converter, TsDocument doc, IPlanGeneratorExtender extender, IPlan plan)
        {
            string value;
            if (!converter.GetValue(content.ContentPath, out value, string.Empty, content.ContentSettings))
                value = string.Empty;
            if (value.Length == 0 && !content.CharsNotContentAddicted)
                return null;

            string format = string.IsNullOrEmpty(content.ContentFormat) ? "[value]" : content.ContentFormat;
            var element = new TextElement(doc, Regex.Replace(format, @"\[value\]", value.Replace("$", "$$"), RegexOptions.IgnoreCase));
            FontFormat fontFormat = extender.GetFontFormatBeforeConditions(converter.Current, plan, content.FontInfo ?? new FontInfo());
            fontFormat = extender.GetFontFormatAfterConditions(converter.Current, plan, fontFormat);
            if (fontFormat.Font != null)
            {
                element.Format.Font = fontFormat.Font.GetFont();
                element.Format.Capitalized = fontFormat.Font.GetCapitalized();
            }
            element.Format.ForeColor = fontFormat.ForeColor ?? Color.Black;
            element.Format.BackColor = fontFormat.BackColor ?? Color.Empty;
            return element;
        }
    }
}
