// Stand-in for PlexityHide.GTP (not served): the time item layouts of a Gantt, found by name.
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class TimeItemLayoutCollection : List<TimeItemLayout>
    {
        public TimeItemLayout GetFromName(string name)
        {
            return Find(l => l.Name == name);
        }
    }
}
