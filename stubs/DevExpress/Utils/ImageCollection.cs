// Stand-in for DevExpress.Utils.ImageCollection (DevExpress): a list of images.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
            Images = new Images();
        }

        /// <summary>
        /// Setting this stream adds no images to Images in this stub, unlike DevExpress, where the
        /// stream carries the collection's images.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }

        public Images Images { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
