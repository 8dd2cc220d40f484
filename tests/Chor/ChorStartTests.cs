using System.Linq;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Security;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Export.ExportTests;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The chorus and ballet modules (006) in the started program.</summary>
    [Collection(ProgramStart.Collection)]
    public class ChorStartTests
    {
        /// <summary>
        /// With the chorus licensed, its chorus and ballet modules are both initialized to their end, although they register the
        /// same persons report view, command and menu entry: each one's cast view settings are there, and the output menu holds
        /// the persons report entry (the last thing the ballet module registers).
        /// </summary>
        [Fact]
        public void ChorusAndBalletModulesAreBothInitializedForTheChorusProduct()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Chor });
                Hand(string.Join(",", Dependency.ResolveAll<IEnsembleCastViewSettings>().Select(s => s.GetType().Name).OrderBy(n => n)),
                     Dependency.Resolve<IActionService>().GetChildActions(OutputActionConfiguration.ActionId).Count(a => a.Id == "mainmenu.output.showpersonsreportsview").ToString());
            });

            Assert.Contains("BallettCastViewSettings", result[0]);
            Assert.Contains("ChorCastViewSettings", result[0]);
            Assert.Equal("1", result[1]);
        }
    }
}
