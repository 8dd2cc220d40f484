// Stand-in for C1.C1Preview.RenderObject (ComponentOne C1Preview, not served): the base of every
// object placed on a document's pages.
namespace C1.C1Preview
{
    public abstract class RenderObject
    {
        public Style Style { get; } = new Style();

        /// <summary>With BreakEnum.Page the object starts a new page.</summary>
        public BreakEnum BreakBefore { get; set; }

        /// <summary>The text the object shows, as it stands on the page.</summary>
        public abstract string Text { get; }
    }
}
