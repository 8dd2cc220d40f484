// Stand-in for DevExpress.Utils.TextOptions (DevExpress): how a caption's text is aligned, cut and wrapped.
namespace DevExpress.Utils
{
    public class TextOptions
    {
        public VertAlignment VAlignment { get; set; }

        public Trimming Trimming { get; set; }

        public WordWrap WordWrap { get; set; }
    }
}
