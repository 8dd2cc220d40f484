// Stand-in for Thought.vCards.vCardNoteCollection: the notes of a card; a text is added as a note.
using System.Collections.Generic;

namespace Thought.vCards
{
    public class vCardNoteCollection : List<vCardNote>
    {
        public void Add(string text)
        {
            Add(new vCardNote(text));
        }
    }
}
