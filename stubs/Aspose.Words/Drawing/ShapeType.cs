// Stand-in for Aspose (not to be had).
namespace Aspose.Words.Drawing
{
    public enum ShapeType
    {
        Rectangle,
        TextBox,
        Image
    }
}
