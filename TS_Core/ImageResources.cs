using System.Drawing;
using System.Resources;

namespace Jalbeno.Core
{
    /// <summary>
    /// The shared images of the program's forms, read by name from the resources
    /// "Jalbeno.Core.ImageResources". The first commit brings no image files, so the resources hold
    /// none yet and each image is null (a button then shows its text only).
    /// </summary>
    public static class ImageResources
    {
        private static readonly ResourceManager s_resourceManager = new ResourceManager("Jalbeno.Core.ImageResources", typeof(ImageResources).Assembly);

        public static Image gears { get { return GetImage("gears"); } }

        public static Image NewDocument { get { return GetImage("NewDocument"); } }

        public static Image Edit { get { return GetImage("Edit"); } }

        public static Image Delete { get { return GetImage("Delete"); } }

        public static Image Add { get { return GetImage("Add"); } }

        public static Image Add_8x8 { get { return GetImage("Add_8x8"); } }

        public static Image AddOrder { get { return GetImage("AddOrder"); } }

        public static Image AddSoloist { get { return GetImage("AddSoloist"); } }

        public static Image Copy { get { return GetImage("Copy"); } }

        public static Image Insert { get { return GetImage("Insert"); } }

        public static Image ListMinus { get { return GetImage("ListMinus"); } }

        public static Image ListPlus { get { return GetImage("ListPlus"); } }

        public static Image Order { get { return GetImage("Order"); } }

        public static Image OrderPosition { get { return GetImage("OrderPosition"); } }

        public static Image Print { get { return GetImage("Print"); } }

        public static Image Save { get { return GetImage("Save"); } }

        private static Image GetImage(string name)
        {
            return (Image)s_resourceManager.GetObject(name);
        }
    }
}
