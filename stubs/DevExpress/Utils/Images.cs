// Stand-in for DevExpress.Utils.Images (DevExpress): the images of an image collection with
// their key names.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class Images
    {
        private readonly List<Image> m_images = new List<Image>();

        public Images()
        {
            Keys = new List<object>();
        }

        public List<object> Keys { get; private set; }

        /// <summary>The image at the index; null where the collection holds no image.</summary>
        public Image this[int index]
        {
            get { return index < m_images.Count ? m_images[index] : null; }
        }

        public void SetKeyName(int index, string name)
        {
            while (Keys.Count <= index)
                Keys.Add(string.Empty);
            Keys[index] = name;
        }
    }
}
