/*
 * Further shared images, each fetched by its own property name through GetImage on every access.
 * Only Cursor differs: when the resources hold no "Cursor" image, it returns a cached blank bitmap
 * instead of null.
 */
using System.Drawing;

namespace Jalbeno.Core
{
    public static partial class ImageResources
    {
        public static Image Add_32x32 { get { return GetImage("Add_32x32"); } }

        public static Image CalendarInterval { get { return GetImage("CalendarInterval"); } }

        public static Image Clock { get { return GetImage("Clock"); } }

        public static Image Compare { get { return GetImage("Compare"); } }

        public static Image ContractTypeTree { get { return GetImage("ContractTypeTree"); } }

        /// <summary>The paint cursor the qualifications view draws beside the chosen ability: drawn, never a button image, so a blank placeholder while the resources hold none.</summary>
        public static Image Cursor { get { return GetImage("Cursor") ?? (s_cursor ?? (s_cursor = new Bitmap(16, 16))); } }

        /// <summary>
        /// This is created on the first Cursor read that finds no resource image and is kept from
        /// then on. Every such read returns the same 16×16 bitmap, whose pixels start fully
        /// transparent.
        /// </summary>
        private static Image s_cursor;

        public static Image Filter { get { return GetImage("Filter"); } }

        public static Image GanttWithClock { get { return GetImage("GanttWithClock"); } }

        public static Image GotoToday { get { return GetImage("GotoToday"); } }

        public static Image Lock_8x8 { get { return GetImage("Lock_8x8"); } }

        public static Image MonthFilter { get { return GetImage("MonthFilter"); } }

        public static Image Preferences { get { return GetImage("Preferences"); } }

        public static Image Roster { get { return GetImage("Roster"); } }

        public static Image Sum { get { return GetImage("Sum"); } }

        public static Image Tree { get { return GetImage("Tree"); } }

        public static Image Warning_12x12 { get { return GetImage("Warning_12x12"); } }

        /// <summary>
        /// The lower-case names are the resource keys as written. GetImage matches keys exactly, so
        /// changing the string changes which image is found.
        /// </summary>
        public static Image backcolor { get { return GetImage("backcolor"); } }

        public static Image forecolor { get { return GetImage("forecolor"); } }

        public static Image rapport { get { return GetImage("rapport"); } }
    }
}
