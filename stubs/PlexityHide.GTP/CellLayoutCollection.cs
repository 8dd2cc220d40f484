// Stand-in for PlexityHide.GTP (not served): the layout collections, found by name; a cell layout
// named for the first time is made with the default look (callers then set its font and use it).
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class CellLayoutCollection : List<CellLayout>
    {
        public CellLayout GetFromName(string name)
        {
            CellLayout layout = Find(l => l.Name == name);
            if (layout == null)
            {
                layout = new CellLayout { Name = name };
                Add(layout);
            }
            return layout;
        }
    }
}
