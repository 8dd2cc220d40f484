// Stand-in for Aspose.Words (not to be had): options of saving a document.
namespace Aspose.Words.Saving
{
    public abstract class SaveOptions
    {
        public abstract SaveFormat SaveFormat { get; }
    }
}
