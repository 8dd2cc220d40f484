// Stand-in for DevExpress.Utils.SharedImageCollection (DevExpress): an image collection shared by
// the items of a form.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection(IContainer container)
        {
            container.Add(this);
            ImageSource = new ImageCollection();
        }

        public ImageCollection ImageSource { get; private set; }

        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
