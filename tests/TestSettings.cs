using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Windows Forms under Mono is not safe for controls made on several threads at once, so the test
// classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestFramework("Jalbeno.Tests.TestFramework", "Jalbeno.Tests")]

namespace Jalbeno.Tests
{
    /// <summary>
    /// Controls that tests make on pool threads must not leave a Windows Forms synchronization context
    /// behind: a later background worker on the same thread would post its completions to a message
    /// loop that no longer runs.
    /// </summary>
    public class TestFramework : XunitTestFramework
    {
        public TestFramework(IMessageSink messageSink) : base(messageSink)
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }
    }
}
