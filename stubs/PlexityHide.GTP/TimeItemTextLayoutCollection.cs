// Stand-in for PlexityHide.GTP (not served): the text layouts of a Gantt, found by name.
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class TimeItemTextLayoutCollection : List<TimeItemTextLayout>
    {
        public TimeItemTextLayout GetFromName(string name)
        {
            return Find(l => l.Name == name);
        }
    }
}
