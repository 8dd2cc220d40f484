// Stand-in for C1.Win.C1Preview (ComponentOne, not served): drawing options of the preview pane.
namespace C1.Win.C1Preview
{
    public class PreviewCompatibilityOptions
    {
        public bool DefaultSmoothingMode { get; set; }
    }
}
