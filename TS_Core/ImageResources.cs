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

        public static Image Info_12x12 { get { return GetImage("Info_12x12"); } }

        /// <summary>Marks duty roster entries whose hours are entered by hand.</summary>
        public static Image Manual { get { return GetImage("Manual"); } }

        /// <summary>Marks duty roster entries calculated without a break.</summary>
        public static Image NoBreak { get { return GetImage("NoBreak"); } }

        private static Image GetImage(string name)
        {
            return (Image)s_resourceManager.GetObject(name);
        }
    }
}
