/*
 * Base class of HTML writer elements. Each element holds an HTML template with an {elementCode}
 * placeholder, its own element code and a list of children, and renders recursively into that
 * placeholder. A static list of cssClass entries is shared by every instance, so styles registered
 * from any element get one common numbering.
 */
using System.Collections;

namespace Jalbeno.Writer.HTML_Writer
{
	public abstract class page_element  //this is the main component of HTML Writer, it maintains the page structure - these objects will be visualised
	{
		protected string peHtmlCode;
		protected string peCssClass;
		protected string peElementCode;
		/// <summary>
		/// Scale factor between caller units and the stored width and height units.
		/// </summary>
		public const int twips = 39;
		protected ArrayList pePage_elements;
		protected static ArrayList peCss_elements = new ArrayList();

		public page_element()
		{
			peHtmlCode = "";
			peCssClass = "";
			peElementCode = "";
			pePage_elements = new ArrayList();
		}
		public void Add(object o)
		{
			addtoPage(o);
		}
		private void addtoPage(object o)
		{
			pePage_elements.Add(o);
		}

		/// <summary>
		/// Joins the element code with each child's output and substitutes the result for every
		/// {elementCode} in the template; a template without the placeholder drops it. Children
		/// must derive from page_element.
		/// </summary>
		public virtual string getHTMLCode() //adds the {peElementCode} to the htmlCode
		{
			int i;
			int lastElement = pePage_elements.Count - 1;
			// The child output is appended to a copy, so each call renders the children once.
			string code = peElementCode;
			for (i = 0; i <= lastElement; i++)
			{
				code = code + ((page_element)pePage_elements[i]).getHTMLCode();
			}
			return peHtmlCode.Replace("{elementCode}", code);
		}
		public string htmlCode
		{
			get
			{
				return peHtmlCode;
			}
			set
			{
				peHtmlCode = value;
			}
		}
		public string elementCode
		{
			get
			{
				return peElementCode;
			}
			set
			{
				peElementCode = value;
			}
		}

		public int addCSS(string fontname, string textalign = "left", string fontcolor = "255255255", int fontsize = 12, string textdecoration = "none", string backgroundcolor = "000000000")
		{
			cssClass cssTxt = new cssClass(fontname, textalign, fontcolor, fontsize, (TextdecoHTML)System.Enum.Parse(typeof(TextdecoHTML), textdecoration), backgroundcolor);
			return addCSS(cssTxt);
		}

		/// <summary>
		/// Searches linearly for an equal entry and returns its 1-based position, or appends the
		/// style and returns the new position. Example: with two entries, a match at index 0
		/// returns 1, and a new style goes to index 2 and returns 3.
		/// </summary>
		public int addCSS(cssClass css)
		{
			int i;
			bool found = false;
			int lastCss = peCss_elements.Count - 1;
			for (i = 0; i <= lastCss; i++)
			{
				found = false;
				object entry = peCss_elements[i];
				cssClass existing = entry == null ? default(cssClass) : (cssClass)entry;
				if (existing.Equals(css))
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				peCss_elements.Add(css);
			}
			return i + 1;
		}

		public string cssClass
		{
			get
			{
				return peCssClass;
			}
			set
			{
				peCssClass = value;
			}
		}

	}
}
