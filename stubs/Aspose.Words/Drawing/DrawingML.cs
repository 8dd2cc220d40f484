// Stand-in for Aspose.Words (not to be had): a DrawingML object; the stand-in makes none, so only
// its size is known.
using System.Drawing;
using Aspose.Words;

namespace Aspose.Words.Drawing
{
    public class DrawingML : CompositeNode
    {
        public DrawingML(DocumentBase doc) : base(doc)
        {
        }

        public SizeF Size { get; set; }

        public override NodeType NodeType
        {
            get { return NodeType.DrawingML; }
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return true;
        }
    }
}
