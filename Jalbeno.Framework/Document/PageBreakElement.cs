using System;

namespace Jalbeno.Framework.Document
{
    /// <summary>A page break; with a section header it starts a new section with that header.</summary>
    public class PageBreakElement : Element
    {
        public PageBreakElement(TsDocument doc) : base(doc)
        {
        }

        /// <summary>A page break starting a new section with the header.</summary>
        public PageBreakElement(TsDocument doc, HeaderElement header) : base(doc)
        {
            SectionHeader = header;
        }

        /// <summary>A page break, or (onlySectionBreak) a break to the next column.</summary>
        public PageBreakElement(TsDocument doc, bool onlySectionBreak) : base(doc)
        {
            OnlySectionBreak = onlySectionBreak;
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
