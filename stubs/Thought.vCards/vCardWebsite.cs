// Stand-in for Thought.vCards.vCardWebsite: a web address of a card.
namespace Thought.vCards
{
    public class vCardWebsite
    {
        public vCardWebsite()
        {
        }

        public vCardWebsite(string url, vCardWebsiteTypes websiteType)
        {
            Url = url;
            WebsiteType = websiteType;
        }

        public string Url { get; set; }

        public vCardWebsiteTypes WebsiteType { get; set; }
    }
}
