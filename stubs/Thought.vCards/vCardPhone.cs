// Stand-in for Thought.vCards.vCardPhone: a telephone number of a card.
namespace Thought.vCards
{
    public class vCardPhone
    {
        public vCardPhone()
        {
        }

        public vCardPhone(string fullNumber, vCardPhoneTypes phoneType)
        {
            FullNumber = fullNumber;
            PhoneType = phoneType;
        }

        public string FullNumber { get; set; }

        public vCardPhoneTypes PhoneType { get; set; }
    }
}
