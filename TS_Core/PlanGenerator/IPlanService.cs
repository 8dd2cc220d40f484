using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Document;

namespace Jalbeno.Core.PlanGenerator
{
    /// <summary>Lays out the parts of plans.</summary>
    public interface IPlanService
    {
        /// <summary>The element of a part for the converter's current record; null when the part shows nothing there.</summary>
        IElement CreateElement<T>(IPlanContent content, IConverter<T> converter, TsDocument doc, IPlanGeneratorExtender extender, IPlan plan);
    }
}
