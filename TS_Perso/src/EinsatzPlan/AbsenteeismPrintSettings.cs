/*
 * Holds the page and font layout used to print absenteeism, stored as an XML-serialized setting
 * under the SettingsInfo keys.
 */
namespace Jalbeno.Perso.EinsatzPlan {
    using Jalbeno.DataClasses.AttributeClasses;
    using Jalbeno.Framework;
    using System.Xml.Serialization;
    using System.Drawing.Printing;
    using PageSettings = Jalbeno.Framework.PageSettings;

    [SettingsInfo("Absenteeism", "AbsenteeismPrintSettings")]
    [XmlRoot]
    public class AbsenteeismPrintSettings {
        /// <summary>
        /// Defaults are A4 landscape with margins of 10 on each side and Arial size 8 as the
        /// default font. The other fonts start as empty FontInfo objects, so none is null after
        /// construction.
        /// </summary>
        public AbsenteeismPrintSettings() {
            PageSettings = new PageSettings{PaperKind = PaperKind.A4, LandScape = true, Bottom = 10, Top = 10, Left = 10, Right = 10 };
            DefaultFont = new FontInfo { FontFamily = "Arial", Size = "8"};
            DepartmentsFont = new FontInfo ();
            PersonsFont = new FontInfo ();
            DatesFont = new FontInfo ();
            DutiesFont = new FontInfo ();
            SumsFont = new FontInfo ();
            SumValuesFont = new FontInfo ();
        }

        public FontInfo DefaultFont {get;set;}
        public FontInfo DepartmentsFont { get;set;}
        public FontInfo PersonsFont {get;set;}
        public FontInfo DatesFont {get;set;}
        public FontInfo DutiesFont {get;set;}
        public FontInfo SumsFont {get;set;}
        public FontInfo SumValuesFont { get; set; }

        /// <summary>
        /// The column widths are not set here and start at 0.
        /// </summary>
        public double PersonsColumnWidth { get; set; }
        public double DatesColumnWidth { get; set; }
        public double SumsColumnWidth { get; set; }

        public PageSettings PageSettings {get;set;}
    }
}
