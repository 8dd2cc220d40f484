// Stand-in for Aspose.Words (not to be had): options of saving pages as images.
namespace Aspose.Words.Saving
{
    public class ImageSaveOptions : SaveOptions
    {
        private readonly SaveFormat m_saveFormat;

        public ImageSaveOptions(SaveFormat saveFormat)
        {
            m_saveFormat = saveFormat;
            Resolution = 96;
        }

        public override SaveFormat SaveFormat
        {
            get { return m_saveFormat; }
        }

        public float Resolution { get; set; }
        public int PageCount { get; set; }
    }
}
