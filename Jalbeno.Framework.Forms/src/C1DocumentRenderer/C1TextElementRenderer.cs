/*
 * Renders a TextElement as one C1 RenderText appended to the print document body. It copies the
 * element's text, back and fore colours, font and horizontal alignment, and anchors the text
 * left-top in the flow. Unlike table cells, the text gets no escape translation and no vertical
 * alignment.
 */
namespace Jalbeno.Framework.Forms.C1DocumentRenderer {
    #region Using Directives
    using System;
    using Jalbeno.Framework.Document;
    using C1.C1Preview;
    using Jalbeno.Framework.Enums;
    #endregion

    class C1TextElementRenderer : ITextElementRenderer {

        #region Fields (1) 

        private C1.C1Preview.C1PrintDocument m_doc;

        #endregion Fields 

        #region Constructors (1) 

        public C1TextElementRenderer(C1.C1Preview.C1PrintDocument doc) {
            m_doc = doc;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Private Methods (1) 

        private C1.C1Preview.AlignHorzEnum GetHorzAlignByTSAlign(HAlign align) {
            // Center and Right map directly; Left and any unknown value both give Left.
            switch (align) {
                case HAlign.Center:
                    return AlignHorzEnum.Center;
                case HAlign.Right:
                    return AlignHorzEnum.Right;
                case HAlign.Left:
                    return AlignHorzEnum.Left;
                default:
                    return AlignHorzEnum.Left;
            }
        }

        #endregion Methods 

        #region ITextElementRenderer Members (1) 

        public void Render(IElement element) {
            // Null also fails this test and throws ArgumentException, so Render never works on a
            // missing element.
            if (!(element is TextElement)) {
                throw new ArgumentException("element ist nicht vom Typ TextElement");
            }
            TextElement textElement = element as TextElement;
            RenderText myText = new RenderText(textElement.Text);
            myText.Style.BackColor = textElement.Format.BackColor;
            myText.Style.Font = textElement.Format.Font;
            myText.Style.TextAlignHorz = GetHorzAlignByTSAlign(textElement.Format.HorizontalAlignment);
            myText.Style.TextColor = textElement.Format.ForeColor;
            myText.Style.FlowAlign = FlowAlignEnum.LeftTop;

            m_doc.Body.Children.Add(myText);
        }

        #endregion ITextElementRenderer Members 
    }
}
