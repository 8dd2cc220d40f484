using System;
using System.IO;
using System.Threading;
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

                // On a failed download the dialog waits for a message box to be closed, so the test
                // gives up after a minute rather than hang.
                // A thread of its own, as a pool thread may still hold the synchronization context of
                // an earlier test's forms.
                DialogResult result = DialogResult.None;
                var download = new Thread(() => result = DownloadDialog.DownloadFile(new[] { new Uri(file).AbsoluteUri }, destination));
                download.SetApartmentState(ApartmentState.STA);
                download.IsBackground = true;
                download.Start();

                Assert.True(download.Join(TimeSpan.FromMinutes(1)), "the download dialog did not close");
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
