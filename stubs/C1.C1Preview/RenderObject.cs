// Stand-in for C1.C1Preview.RenderObject (ComponentOne C1Preview, not served): the base of every
// object placed on a document's pages.
namespace C1.C1Preview
{
    public abstract class RenderObject
    {
        public Style Style { get; } = new Style();

        /// <summary>With BreakEnum.Page the object starts a new page.</summary>
        public BreakEnum BreakBefore { get; set; }
        public BreakEnum BreakAfter { get; set; }
        public Unit X { get; set; } = Unit.Auto;
        public Unit Y { get; set; } = Unit.Auto;
        public Unit Height { get; set; } = Unit.Auto;
        public Unit Width { get; set; } = Unit.Auto;
        public int ZOrder { get; set; }

        /// <summary>The text of the object as it stands on the page; only text objects can be given one.</summary>
        public virtual string Text
        {
            get { return string.Empty; }
            set { throw new System.NotSupportedException(); }
        }
    }
}
