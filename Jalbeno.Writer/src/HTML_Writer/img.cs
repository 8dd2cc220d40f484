/*
 * Emits a fixed img tag whose source, width, height and border are inserted by string replacement.
 * The source is inserted last, so a "{0}" inside the source is not replaced.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace Jalbeno.Writer.HTML_Writer
{
	public class img : page_element
	{
		public img(string src, int width, int hight, int border)
		{
			string html = "<img src=\"{3}\" width={0} height={1} alt=\"\" border=\"{2}\">";
			html = html.Replace("{0}", width.ToString());
			html = html.Replace("{1}", hight.ToString());
			html = html.Replace("{2}", border.ToString());
			html = html.Replace("{3}", src.ToString());
			base.peHtmlCode = html;
		}
	}
}
