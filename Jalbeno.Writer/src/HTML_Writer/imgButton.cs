/*
 * Emits an image wrapped in a link by replacing template placeholders. The source and link are
 * replaced last, so placeholder text inside them stays literal.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace Jalbeno.Writer.HTML_Writer
{
	public class imgButton : page_element
	{
		public imgButton(string link, string src, int width, int hight, int border)
		{
			string html = "<a href=\"{4}\"><img src=\"{3}\" width={0} height={1} alt=\"\" border=\"{2}\"></a>";
			html = html.Replace("{0}", width.ToString());
			html = html.Replace("{1}", hight.ToString());
			html = html.Replace("{2}", border.ToString());
			html = html.Replace("{3}", src.ToString());
			html = html.Replace("{4}", link.ToString());
			base.peHtmlCode = html;
		}
	}
}
