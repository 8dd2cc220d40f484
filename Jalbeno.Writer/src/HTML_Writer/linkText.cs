using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace Jalbeno.Writer.HTML_Writer
{
	public class linkText : page_element
	{
		public linkText(string link, string Text, bool bold)
		{
			string html = "";
			if (bold)
			{
				// The anchor is closed here, and the class name is read before any CSS was
				// set on this element.
				html = "<a href=\"{4}\" class=" + this.cssClass + "><b>{3}</b></a>";
			}
			else
			{
				html = "<a href=\"{4}\" class=" + this.cssClass + ">{3}</a>";
			}
			html = html.Replace("{3}", Text.ToString());
			html = html.Replace("{4}", link.ToString());
			base.peHtmlCode = html;
		}
	}
}
