// Stand-in for Thought.vCards.vCardDeliveryAddressTypes: the kinds of a postal address (flags).
using System;

namespace Thought.vCards
{
    [Flags]
    public enum vCardDeliveryAddressTypes
    {
        Default = 0,
        Domestic = 1,
        International = 2,
        Postal = 4,
        Parcel = 8,
        Home = 16,
        Work = 32
    }
}
