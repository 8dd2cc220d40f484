/*
 * Emits an RTF HYPERLINK field whose instruction quotes the link and whose visible result shows
 * the same text underlined in the default color.
 */
namespace Jalbeno.Writer.RTF_Writer
{
    public class rtfLink : page_element
    {
        public rtfLink(string link, bool bold)
        {
            string code = @"{\field{\*\fldinst{ HYPERLINK " + @"""" + link + @""""
            + @"}{{\*\datafield 00d0c9ea79f9bace118c8200aa004ba90b02000000170000000e0000007700770077002e0067006f006f0067006c0065002e00640065000000e0c9ea79f9bace118c8200aa004ba90b2c00000068007400740070003a002f002f007700770077002e0067006f006f0067006c0065002e00640065002f000000}}}{\fldrslt{\cs12\ul\cf0 "
            + link + "}}}";
            peRtfCode = code;
        }
    }
}
