// Stand-in for PlexityHide.GTP (not served): a node or time item made for an item of a bound list.
using System;

namespace PlexityHide.GTP
{
    public class EachListItemWhenDataBoundArgs : EventArgs
    {
        public EachListItemWhenDataBoundArgs(object gtpObject, object listItem)
        {
            GTPObject = gtpObject;
            CurrencyManagerListItem = listItem;
        }

        /// <summary>The GridNode or TimeItem made.</summary>
        public object GTPObject { get; private set; }

        public object CurrencyManagerListItem { get; private set; }
    }
}
