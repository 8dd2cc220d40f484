// Stand-in for PlexityHide.GTP (not served): a calendar of blocked times; the project sets none.
namespace PlexityHide.GTP
{
    public class Calendar
    {
    }
}
