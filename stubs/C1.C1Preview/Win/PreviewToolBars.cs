// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the button groups of the preview's toolbar.
namespace C1.Win.C1Preview
{
    public class PreviewToolBars
    {
        public FileToolBar File { get; } = new FileToolBar();
        public NavigationToolBar Navigation { get; } = new NavigationToolBar();
        public PageToolBar Page { get; } = new PageToolBar();
        public TextToolBar Text { get; } = new TextToolBar();
        public ZoomToolBar Zoom { get; } = new ZoomToolBar();
    }
}
