/*
 * Builds a complete HTML page from three ordered lists of page elements: the header elements, the
 * body elements inherited from page_element, and the footer elements. getHTMLCode renders each
 * child in that order into one string. It then builds the page shell with a style block drawn from
 * the CSS list that all page elements share. Finally it puts the rendered content in place of the
 * "{elementCode}" placeholder.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using C1.C1Preview;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Jalbeno.Writer.HTML_Writer
{
	public class htmlPage : page_element, IPageelement, ICloneable
	{
		private string _tab;

		/// <summary>
		/// Entries are cast to page_element when rendering, so adding any other object here fails
		/// only when getHTMLCode runs.
		/// </summary>
		protected ArrayList pheader;

		protected ArrayList pfooter;

		/// <summary>
		/// The constructors store the tab argument directly in the field, not through the tab
		/// setter, so this value is not multiplied by twips.
		/// </summary>
		public htmlPage() : this("0,5")
		{
		}

		public htmlPage(string tab)
		{
			this._tab = "";
			this._tab = tab;
			this.initNew();
		}

		public htmlPage(PaperSize size, string tab)
		{
			this._tab = "";
			this._tab = tab;
			this.initNew();
		}

		private void initNew()
		{
			// Both lists start out null, so every constructor must call this before AddHeader,
			// Addfooter or getHTMLCode are used.
			this.pheader = new ArrayList();
			this.pfooter = new ArrayList();
		}

		public void Add(object o)
		{
			base.Add(RuntimeHelpers.GetObjectValue(o));
		}

		public override string getHTMLCode()
		{
			// Header, body, then footer are appended to peElementCode, which is cleared first,
			// so each render builds the content once.
			base.peElementCode = "";
			// On an empty list this gives -1, so the loop body never runs.
			int lastHeader = checked(this.pheader.Count - 1);
			for (int i = 0; i <= lastHeader; i = checked(i + 1))
			{
				base.peElementCode = base.peElementCode + ((page_element)this.pheader[i]).getHTMLCode();
			}
			int lastElement = checked(this.pePage_elements.Count - 1);
			for (int i = 0; i <= lastElement; i = checked(i + 1))
			{
				base.peElementCode = base.peElementCode + ((page_element)this.pePage_elements[i]).getHTMLCode();
			}
			int lastFooter = checked(this.pfooter.Count - 1);
			for (int i = 0; i <= lastFooter; i = checked(i + 1))
			{
				base.peElementCode = base.peElementCode + ((page_element)this.pfooter[i]).getHTMLCode();
			}
			// The shell is built after the children render, so the style block includes CSS
			// entries that the children registered while rendering.
			this.setHTMLCode();
			return base.peHtmlCode.Replace("{elementCode}", base.peElementCode);
		}

		private void setHTMLCode()
		{
			string head = "";
			string styles = "<style type=\"text/css\">\r\n";
			head = "<HEAD>\r\n";
			// The selector is "#T" plus i+1, so it matches ids from addCSS only if addCSS counts
			// from 1.
			int lastIndex = checked(page_element.peCss_elements.Count - 1);
			// The list is static on page_element, so the rules that every element has registered
			// so far are written into each page.
			for (int i = 0; i <= lastIndex; i = checked(i + 1))
			{
				object element = page_element.peCss_elements[i];
				// A null entry still writes a default rule, which keeps each selector number lined
				// up with its position in the list.
				cssClass css = (element == null) ? default(cssClass) : (cssClass)element;
				styles = string.Concat(new string[]
				{
					styles,
					"#T",
					checked(i + 1).ToString(),
					"\r\n",
					css.getCssString()
				});
			}
			styles += "</style>\r\n";
			head = head + styles + "\r\n</HEAD>";
			string html = "\r\n<BODY>\r\n{elementCode}\r\n</BODY>";
			// The DOCTYPE comes after the <HTML> tag.
			html = "<HTML>\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">\r\n" + head + html + "\r\n</HTML>";
			base.htmlCode = html;
		}

		public void setBASECode()
		{
			this.setHTMLCode();
		}

		public C1PrintDocument getPreViewObject()
		{
			return null;
		}

		public string getCode()
		{
			return this.getHTMLCode();
		}

		public string getPage()
		{
			return this.getHTMLCode();
		}

		public void PageBreak()
		{
		}

		public void AddHeader(object o)
		{
			this.pheader.Add(RuntimeHelpers.GetObjectValue(o));
		}

		public void Addfooter(object o)
		{
			this.pfooter.Add(RuntimeHelpers.GetObjectValue(o));
		}

		public void AddFooterPageCount(string Text, string Trenner, int Fontsize, int @break, ALIGN Align)
		{
		}

		public string getPageCountString(string Text, string Trenner)
		{
			return "";
		}

		public string tab
		{
			get
			{
				// The stored tab is a value times 39; the getter divides it back. Example: set "2"
				// stores "78", and get gives 78/39 = 2 through the "#0,00" format.
				return Strings.Format((object)(Conversions.ToSingle(this._tab) / twips), "#0,00");
			}
			set
			{
				// The "#0" format rounds the scaled value to a whole number, so any fraction left
				// after scaling is lost before the getter divides.
				this._tab = Strings.Format((object)(Conversions.ToSingle(value) * twips), "#0");
			}
		}

		public int LeftMargin
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int RightMargin
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int TopMargin
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int BottomMargin
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public object Clone()
		{
			// The clone is shallow, so it shares the header and footer lists with the original.
			return base.MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		object IPageelement.Clone()
		{
			return this.Clone();
		}
	}
}
