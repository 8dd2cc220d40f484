// Stand-in for Thought.vCards.vCardDeliveryAddress: a postal address of a card.
namespace Thought.vCards
{
    public class vCardDeliveryAddress
    {
        public vCardDeliveryAddressTypes AddressType { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string Region { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }
    }
}
