// Stand-in for Aspose.Words (not to be had): called for every merge field being merged.
namespace Aspose.Words.MailMerging
{
    public interface IFieldMergingCallback
    {
        void FieldMerging(FieldMergingArgs args);
        void ImageFieldMerging(ImageFieldMergingArgs args);
    }
}
