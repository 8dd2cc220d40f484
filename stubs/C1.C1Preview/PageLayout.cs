// Stand-in for C1.C1Preview.PageLayout (ComponentOne C1Preview, not served): page settings plus the
// header and footer objects drawn on every page.
namespace C1.C1Preview
{
    public class PageLayout
    {
        public C1PageSettings PageSettings { get; set; } = new C1PageSettings();
        public RenderObject PageHeader { get; set; }
        public RenderObject PageFooter { get; set; }
        /// <summary>The columns the body is laid out in (none: one column over the page).</summary>
        public ColumnDefCollection Columns { get; } = new ColumnDefCollection();
    }
}
