/*
 * Hands out the program's shared images by name. Every property calls GetImage with its own name;
 * GetImage asks one ResourceManager for that object and casts it to Image. The class is split over
 * several partial files, which all share s_resourceManager and GetImage. No image is cached here
 * (Cursor's fallback aside), so each read goes back to the resource manager.
 */
using System.Drawing;
using System.Resources;

namespace Jalbeno.Core
{
    /// <summary>
    /// The shared images of the program's forms, read by name from the resources
    /// "Jalbeno.Core.ImageResources". The first commit brings no image files, so the resources hold
    /// none yet and each image is null (a button then shows its text only).
    /// </summary>
    public static partial class ImageResources
    {
        /// <summary>
        /// The manager is bound to this base name and to this class's assembly, so the images must
        /// be embedded there under that name. Resources for the current UI culture are searched
        /// first, falling back to the neutral resources.
        /// </summary>
        private static readonly ResourceManager s_resourceManager = new ResourceManager("Jalbeno.Core.ImageResources", typeof(ImageResources).Assembly);

        /// <summary>
        /// Property name and key string are kept equal. A key that matches no entry gives null
        /// instead of an exception, so a mistyped key shows up only as a missing image.
        /// </summary>
        public static Image gears { get { return GetImage("gears"); } }

        public static Image NewDocument { get { return GetImage("NewDocument"); } }

        public static Image Edit { get { return GetImage("Edit"); } }

        public static Image Delete { get { return GetImage("Delete"); } }

        public static Image Persons { get { return GetImage("Persons"); } }

        public static Image Production { get { return GetImage("Production"); } }

        public static Image Info_12x12 { get { return GetImage("Info_12x12"); } }

        public static Image Add { get { return GetImage("Add"); } }

        public static Image AddSoloist { get { return GetImage("AddSoloist"); } }

        public static Image Save { get { return GetImage("Save"); } }

        public static Image Refresh { get { return GetImage("Refresh"); } }

        public static Image Addresslist { get { return GetImage("Addresslist"); } }

        public static Image BudgetPrint { get { return GetImage("BudgetPrint"); } }

        public static Image Contract { get { return GetImage("Contract"); } }

        public static Image Copy { get { return GetImage("Copy"); } }

        public static Image Document { get { return GetImage("Document"); } }

        public static Image ExportToFile { get { return GetImage("ExportToFile"); } }

        public static Image Fax { get { return GetImage("Fax"); } }

        public static Image FunSun { get { return GetImage("FunSun"); } }

        public static Image GenericDelete { get { return GetImage("GenericDelete"); } }

        public static Image GenericPrint { get { return GetImage("GenericPrint"); } }

        public static Image Gift { get { return GetImage("Gift"); } }

        public static Image Lock { get { return GetImage("Lock"); } }

        public static Image NewMessage { get { return GetImage("NewMessage"); } }

        public static Image Open { get { return GetImage("Open"); } }

        public static Image PaperClip_12x12 { get { return GetImage("PaperClip_12x12"); } }

        public static Image Paste { get { return GetImage("Paste"); } }

        public static Image PersonsRegister { get { return GetImage("PersonsRegister"); } }

        public static Image PersonsSearch { get { return GetImage("PersonsSearch"); } }

        public static Image Phone { get { return GetImage("Phone"); } }

        public static Image Run { get { return GetImage("Run"); } }

        public static Image ScheduleWithOnePerson { get { return GetImage("ScheduleWithOnePerson"); } }

        public static Image Share { get { return GetImage("Share"); } }

        public static Image SmartPhone { get { return GetImage("SmartPhone"); } }

        public static Image Undo { get { return GetImage("Undo"); } }

        public static Image Users { get { return GetImage("Users"); } }

        public static Image WebGlobe { get { return GetImage("WebGlobe"); } }

        public static Image Word { get { return GetImage("Word"); } }

        public static Image paintcan { get { return GetImage("paintcan"); } }

        /// <summary>Marks duty roster entries whose hours are entered by hand.</summary>
        public static Image Manual { get { return GetImage("Manual"); } }

        /// <summary>Marks duty roster entries calculated without a break.</summary>
        public static Image NoBreak { get { return GetImage("NoBreak"); } }

        public static Image Add_8x8 { get { return GetImage("Add_8x8"); } }

        public static Image AddOrder { get { return GetImage("AddOrder"); } }

        public static Image Insert { get { return GetImage("Insert"); } }

        public static Image ListMinus { get { return GetImage("ListMinus"); } }

        public static Image ListPlus { get { return GetImage("ListPlus"); } }

        public static Image Order { get { return GetImage("Order"); } }

        public static Image OrderPosition { get { return GetImage("OrderPosition"); } }

        public static Image Print { get { return GetImage("Print"); } }

        private static Image GetImage(string name)
        {
            // The direct cast passes null through. It throws InvalidCastException when the entry
            // under that name is not an Image, for instance a string.
            return (Image)s_resourceManager.GetObject(name);
        }
    }
}
