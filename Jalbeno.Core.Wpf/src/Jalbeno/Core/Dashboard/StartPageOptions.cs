namespace Jalbeno.Core.Dashboard
{
    /// <summary>
    /// The start page options of a user: whether the page is shown at start, and the ids of the
    /// views switched on and off (null lists leave each view to its IsVisibleByDefault).
    /// </summary>
    public class StartPageOptions
    {
        public bool ShowPageOnStartup { get; set; }

        public string[] IdsOfHiddenStartPageViews { get; set; }

        public string[] IdsOfVisibleStartPageViews { get; set; }
    }
}
