// Stand-in for C1.C1Preview.Page (ComponentOne C1Preview, not served): one generated page of a
// document: its header, its footer and the objects on it, in order.
using System.Collections.Generic;

namespace C1.C1Preview
{
    public class Page
    {
        internal Page(int pageNo, RenderObject header, RenderObject footer)
        {
            PageNo = pageNo;
            Header = header;
            Footer = footer;
        }

        /// <summary>The page's number, counted from 1.</summary>
        public int PageNo { get; }
        public RenderObject Header { get; }
        public RenderObject Footer { get; }
        public List<RenderObject> Objects { get; } = new List<RenderObject>();
    }
}
