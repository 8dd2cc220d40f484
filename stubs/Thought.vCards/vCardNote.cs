// Stand-in for Thought.vCards.vCardNote: a note of a card.
namespace Thought.vCards
{
    public class vCardNote
    {
        public vCardNote(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
