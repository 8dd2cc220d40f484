// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words.Drawing
{
    public enum ShapeType
    {
        Rectangle,
        TextBox,
        Image
    }
}
