/*
 * Wraps a given markup string as a page element's code.
 */
namespace Jalbeno.Writer.HTML_Writer
{
	public class htmlQuellCode : page_element
	{
		public htmlQuellCode(string code)
		{
			base.peElementCode = code;
		}
	}
}
