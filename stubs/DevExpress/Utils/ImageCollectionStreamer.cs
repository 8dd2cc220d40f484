// Stand-in for DevExpress.Utils.ImageCollectionStreamer (DevExpress): the serialized images of an
// image collection. The stand-in resources hold no images, so it carries none.
namespace DevExpress.Utils
{
    public class ImageCollectionStreamer
    {
    }
}
