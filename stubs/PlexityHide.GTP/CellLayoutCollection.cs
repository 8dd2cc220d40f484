// Stand-in for PlexityHide.GTP (not served): the layout collections, found by name.
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class CellLayoutCollection : List<CellLayout>
    {
        public CellLayout GetFromName(string name)
        {
            return Find(l => l.Name == name);
        }
    }
}
