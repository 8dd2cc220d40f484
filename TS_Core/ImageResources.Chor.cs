/*
 * More shared images, each looked up by its own property name through GetImage.
 */
using System.Drawing;

namespace Jalbeno.Core
{
    public static partial class ImageResources
    {
        public static Image ScheduleWith3Person { get { return GetImage("ScheduleWith3Person"); } }

        public static Image Color { get { return GetImage("Color"); } }
    }
}
