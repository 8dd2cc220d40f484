// Stand-in for Thought.vCards.vCardWebsiteTypes: the kind of a web address.
using System;

namespace Thought.vCards
{
    [Flags]
    public enum vCardWebsiteTypes
    {
        Default = 0,
        Personal = 1,
        Work = 2
    }
}
