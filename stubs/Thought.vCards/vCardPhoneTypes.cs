// Stand-in for Thought.vCards.vCardPhoneTypes: the kinds of a telephone number (flags).
using System;

namespace Thought.vCards
{
    [Flags]
    public enum vCardPhoneTypes
    {
        None = 0,
        Voice = 1,
        Fax = 2,
        Cellular = 4,
        Home = 8,
        Work = 16,
        Preferred = 32,
        Pager = 64,
        Message = 128
    }
}
