// Stand-in for Thought.vCards.vCardEmailAddressType: the kind of an e-mail address.
namespace Thought.vCards
{
    public enum vCardEmailAddressType
    {
        Internet = 0,
        X400 = 1
    }
}
