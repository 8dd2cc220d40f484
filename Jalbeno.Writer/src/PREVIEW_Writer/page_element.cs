/*
 * Base class for preview elements rendered into a C1 RenderParagraph. Each element builds its text
 * style from baseStyle, appends its text, then lets its children append theirs to the same
 * paragraph.
 */
using System.Collections;

using C1.C1Preview;


namespace Jalbeno.Writer.PREVIEW_Writer
{
	public abstract class page_element
	{
		protected PreViewElement PreViewElement;

		protected ArrayList PreViewElements;
		protected TextStyleElement baseStyle;

		internal page_element()
		{
			PreViewElements = new ArrayList();
		}
		/// <summary>
		/// The cast accepts only page_element objects; the result is always 0.
		/// </summary>
		internal int Add(ref object o)
		{
			PreViewElements.Add((page_element)o);
			return 0;
		}
		/// <summary>
		/// Creates the paragraph when none is passed. PreViewElement and baseStyle must already be
		/// set, since initTextStyle reads both.
		/// </summary>
		internal RenderParagraph getPreViewObject(RenderParagraph ro)
		{
			switch (ro == null)
			{
				case true:
					ro = new RenderParagraph();
					break;
			}
			{
				initTextStyle();

				ro.Content.AddText(this.PreViewElement.Text, this.PreViewElement.Style);

				int a;
				var lastElement = checked(this.PreViewElements.Count - 1);
				for (a = 0; a <= lastElement; a = checked(a + 1))
				{
					ro = ((page_element)this.PreViewElements[a]).getPreViewObject(ro);
				}
				// Set after the children have run, so the paragraph takes this element's alignment
				// over any child's.
				ro.Style.TextAlignHorz = this.PreViewElement.Style.TextAlignHorz;
				return ro;
			}
		}
		/// <summary>
		/// Replaces the element's style with a fresh paragraph's default style, then sets
		/// alignment, font and text color from baseStyle; any alignment other than Right or Center
		/// becomes Left.
		/// </summary>
		private void initTextStyle()
		{
			RenderParagraph styleSource = new RenderParagraph();
			PreViewElement.Style = styleSource.Style;
			switch (baseStyle.ALIGN)
			{
				case ALIGN.Left:
					PreViewElement.Style.TextAlignHorz = AlignHorzEnum.Left;
					break;
				case ALIGN.Right:
					PreViewElement.Style.TextAlignHorz = AlignHorzEnum.Right;
					break;
				case ALIGN.Center:
					PreViewElement.Style.TextAlignHorz = AlignHorzEnum.Center;
					break;
				default:
					PreViewElement.Style.TextAlignHorz = AlignHorzEnum.Left;
					break;
			}

			PreViewElement.Style.Font = new System.Drawing.Font(baseStyle.FONTTYPE, (float)baseStyle.FONTSIZE, (System.Drawing.FontStyle)baseStyle.getTextStyleValue());
			PreViewElement.Style.TextColor = baseStyle.FONTCOLOR.getColor();
		}

	}
	public class pagebreak
	{
		public int PageBreak;
	}
}
