// Stand-in for PlexityHide.GTP (not served): the time resolutions of the day stripes.
namespace PlexityHide.GTP
{
    public class NonLinearTime
    {
        public enum TimeResolution { Minute, Hour, Day, Week, Month, Year }
    }
}
