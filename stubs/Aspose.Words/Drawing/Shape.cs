// Stand-in for Aspose.Words (not to be had): a floating text box (holding paragraphs) or an
// inline image, sizes in points.
using System.Drawing;
using Aspose.Words;

namespace Aspose.Words.Drawing
{
    /// <summary>
    /// The constructor leaves size, position and text-box margins at zero, turns fill and outline
    /// on and creates empty image data. Accept visits the shape's start, its children, then its
    /// end.
    /// </summary>
    public class Shape : CompositeNode
    {
        public Shape(DocumentBase doc, ShapeType shapeType) : base(doc)
        {
            ShapeType = shapeType;
            TextBox = new TextBox();
            Stroke = new Stroke();
            ImageData = new ImageData();
            Filled = true;
        }

        public ShapeType ShapeType { get; private set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public bool Filled { get; set; }
        public Color FillColor { get; set; }
        public TextBox TextBox { get; private set; }
        public Stroke Stroke { get; private set; }
        public ImageData ImageData { get; private set; }

        public override NodeType NodeType
        {
            get { return NodeType.Shape; }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitShapeStart(this), () => visitor.VisitShapeEnd(this));
        }
    }
}
