using System;
using System.IO;
using System.Windows.Forms;
using Jalbeno.Update.Core;
using Xunit;

namespace Jalbeno.Tests.Update
{
    public class DownloadDialogTests
    {
        [Fact]
        public void DownloadsALocalFileIntoTheDestination()
        {
            string root = Path.Combine(Path.GetTempPath(), "jalbeno-download-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "source");
            string destination = Path.Combine(root, "destination");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(destination);
            try
            {
                string file = Path.Combine(source, "update.zip");
                File.WriteAllText(file, "new version");

                DialogResult result = DownloadDialog.DownloadFile(new[] { new Uri(file).AbsoluteUri }, destination);

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("new version", File.ReadAllText(Path.Combine(destination, "update.zip")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
