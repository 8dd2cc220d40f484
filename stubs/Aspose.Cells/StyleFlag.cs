// Stand-in for Aspose.Cells (not to be had): which parts of a style Range.ApplyStyle applies
// (the stand-in applies the whole style).
namespace Aspose.Cells
{
    public class StyleFlag
    {
        public bool All { get; set; }
    }
}
