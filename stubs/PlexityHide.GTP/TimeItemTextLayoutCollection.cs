// Stand-in for PlexityHide.GTP (not served): the text layouts of a Gantt.
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class TimeItemTextLayoutCollection : List<TimeItemTextLayout>
    {
    }
}
