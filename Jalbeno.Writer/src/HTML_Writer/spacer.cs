/*
 * Emits an img tag for the relative path img/spacer.gif, with width, height and border set by
 * string replacement.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace Jalbeno.Writer.HTML_Writer
{
	public class spacer : page_element
	{
		public spacer(int width, int hight, int border)
		{
			string html = "<img src=\"img/spacer.gif\" width={0} height={1} alt=\"\" border=\"{2}\">";
			html = html.Replace("{0}", width.ToString());
			html = html.Replace("{1}", hight.ToString());
			html = html.Replace("{2}", border.ToString());
			base.peHtmlCode = html;
		}
	}
}
