// Stand-in for the licence of Aspose.Cells: no licence is to be had here, so SetLicense leaves the
// library unlicensed (as the library is without a licence) and lets the program go on.
using System.IO;

namespace Aspose.Cells
{
    public class License
    {
        /// <summary>A licence stream: none is found here (null), so nothing is licensed.</summary>
        public void SetLicense(Stream stream)
        {
        }
    }
}
