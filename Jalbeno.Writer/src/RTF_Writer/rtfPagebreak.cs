/*
 * Element whose only output is the RTF page-break control word.
 */
namespace Jalbeno.Writer.RTF_Writer
{
    public class rtfPagebreak : page_element
    {
        public rtfPagebreak()
        {
            rtfCode = "\\page ";
        }
    }
}
