// Stand-in for Aspose.Words (not to be had): the number of text columns of a section.
namespace Aspose.Words
{
    public class TextColumnCollection
    {
        public TextColumnCollection()
        {
            Count = 1;
        }

        public int Count { get; private set; }

        public void SetCount(int newCount)
        {
            Count = newCount;
        }
    }
}
