// Stand-in for PlexityHide.GTP (not served): a text drawn on a time item.
namespace PlexityHide.GTP
{
    public class TimeItemText
    {
        public string Text { get; set; }

        public TimeItemTextLayout TimeItemTextLayout { get; set; }
    }
}
