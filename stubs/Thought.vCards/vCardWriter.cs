// Stand-in for Thought.vCards.vCardWriter: writes a card as text.
using System.IO;

namespace Thought.vCards
{
    public abstract class vCardWriter
    {
        /// <summary>Writes the card; the charset names the encoding of the writer.</summary>
        public abstract void Write(vCard card, TextWriter output, string charsetName);
    }
}
