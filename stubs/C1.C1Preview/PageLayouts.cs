// Stand-in for C1.C1Preview.PageLayouts (ComponentOne C1Preview, not served): the page layouts of a
// document; the stand-in knows the default one (the document's PageLayout).
namespace C1.C1Preview
{
    public class PageLayouts
    {
        private readonly C1PrintDocument document;

        internal PageLayouts(C1PrintDocument document)
        {
            this.document = document;
        }

        public PageLayout Default
        {
            get { return document.PageLayout; }
            set { document.PageLayout = value; }
        }
    }
}
