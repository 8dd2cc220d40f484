// Stand-in for DevExpress.XtraLayout.OptionsCustomizationForm (DevExpress): where the designer's customization form stood.
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }
}
