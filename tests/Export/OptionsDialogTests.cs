using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Views;
using Jalbeno.DataClasses;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Export.ExportTests;
using static Jalbeno.Tests.Order.OrderTests;
using static Jalbeno.Tests.PersoForms.PersoFormsTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Export
{
    /// <summary>The options dialog of the start ("Tools > Options") in the started program, with the export options page of 014.</summary>
    [Collection(ProgramStart.Collection)]
    public class OptionsDialogTests
    {
        [Fact]
        public void OptionsDialogFromTheToolsMenuListsAndSavesTheExportOptionsPage()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                bool before = ts_DataSetting_C.GetGlobalSetting("Export", "HideObsoleteExportProviders", true);
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    WhenShown<OptionsDialog>(dialog =>
                    {
                        try
                        {
                            var tree = (TreeView)dialog.Controls.Find("tvPages", true).Single();
                            TreeNode category = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Export Data");
                            results.Add(string.Join(",", category.Nodes.Cast<TreeNode>().Select(n => n.Text)));
                            tree.SelectedNode = category.Nodes[0];
                            // The page's control is shown; the user changes its check box and confirms.
                            var check = (CheckBox)dialog.Controls.Find("chkHideObsoleteExportProvider", true).Single();
                            results.Add(check.Checked.ToString());
                            check.Checked = !check.Checked;
                            ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                        }
                        catch (Exception exception)
                        {
                            results.Add(exception.ToString());
                            dialog.Close();
                        }
                    });
                    MenuItem(window, "mainmenu.tools.options").PerformClick();
                });
                results.Add(ts_DataSetting_C.GetGlobalSetting("Export", "HideObsoleteExportProviders", true).ToString());
                ts_DataSetting_C.SetGlobalSetting("Export", "HideObsoleteExportProviders", before);
                results.Add(before.ToString());
                Hand(results.ToArray());
            });

            Assert.Equal("Export Data Options", result[0]);
            // The page loaded the setting on opening and saved the changed one on OK.
            Assert.Equal(result[3], result[1]);
            Assert.Equal((!bool.Parse(result[3])).ToString(), result[2]);
        }
    }
}
