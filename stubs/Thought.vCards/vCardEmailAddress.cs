// Stand-in for Thought.vCards.vCardEmailAddress: an e-mail address of a card.
namespace Thought.vCards
{
    public class vCardEmailAddress
    {
        public vCardEmailAddress()
        {
        }

        public vCardEmailAddress(string address, vCardEmailAddressType emailType)
        {
            Address = address;
            EmailType = emailType;
        }

        public string Address { get; set; }

        public vCardEmailAddressType EmailType { get; set; }
    }
}
