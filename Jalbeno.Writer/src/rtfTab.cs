/*
 * Holds a tab stop type and position and writes them as RTF, so tqc at 487 gives \tqc\tx487.
 */
namespace Jalbeno.Writer
{
    public struct rtfTab
    {
        public string tabType;
        public int tabtx;
        public string getrtfTAB()
        {
            return @"\" + tabType + @"\tx" + tabtx.ToString();
        }
    }
}
