// Stand-in for PlexityHide.GTP (not served): the event handler types of the Gantt.
using System.Drawing;

namespace PlexityHide.GTP
{
    public delegate void TimeItemEvent(Gantt aGantt, TimeItemEventArgs e);

    public delegate void OffscreenDrawEvent(OffscreenDraw aOffscreenDraw, OffscreenDrawArgs e);

    public delegate void EachListItemWhenDataBoundHandler(object GTPComponent, EachListItemWhenDataBoundArgs e);

    public delegate void BeforeEditCellHandler(Grid grid, BeforeEditEventArgs beforeEdit);
}
