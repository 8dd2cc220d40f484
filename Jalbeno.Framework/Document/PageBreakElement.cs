using System;

namespace Jalbeno.Framework.Document
{
    /// <summary>A page break; with a section header it starts a new section with that header.</summary>
    public class PageBreakElement : Element
    {
        public PageBreakElement(TsDocument doc) : base(doc)
        {
        }

        /// <summary>Breaks only to the next column.</summary>
        public bool OnlySectionBreak { get; set; }
        public HeaderElement SectionHeader { get; set; }

        public override Type Renderer
        {
            get { return typeof(IPageBrakeElementRenderer); }
        }
    }
}
