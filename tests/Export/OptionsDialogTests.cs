/*
 * Starts the program, opens the options dialog through the Tools menu and drives the export
 * options pages as a user would. Observations go in order into a list whose indexes the final
 * asserts rely on. The handler registered with WhenShown runs while the dialog is open, so it has
 * to close the dialog itself: by clicking OK, or by calling Close after it records an exception.
 * After the dialog has gone, the test reads back both the saved hide setting and the notification
 * settings. It then puts the hide setting back and resets the notification settings before
 * returning the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.Export;
using Jalbeno.Tests.Start;
using Xunit;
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
            // The result order is: 0 the pages under Export Data, 1 the check box on opening, 2
            // the condition captions, 3 the hide setting after OK, 4 the hide setting before the
            // test, 5 the saved notification settings. A recorded exception shifts these entries,
            // so the asserts then fail.
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                // Kept so the setting can be restored afterwards and compared with what the page
                // showed on opening.
                bool before = ts_DataSetting_C.GetGlobalSetting("Export", "HideObsoleteExportProviders", true);
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    // Registered before the menu click, so the handler is in place when the dialog
                    // appears.
                    WhenShown<OptionsDialog>(dialog =>
                    {
                        try
                        {
                            var tree = (TreeView)dialog.Controls.Find("tvPages", true).Single();
                            TreeNode category = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Export Data");
                            // The category's child page captions are joined with commas, so a
                            // single name means exactly one page.
                            results.Add(string.Join(",", category.Nodes.Cast<TreeNode>().Select(n => n.Text)));
                            tree.SelectedNode = category.Nodes[0];
                            // The page's control is shown; the user changes its check box and confirms.
                            var check = (CheckBox)dialog.Controls.Find("chkHideObsoleteExportProvider", true).Single();
                            results.Add(check.Checked.ToString());
                            // Flipped rather than set, so the test holds whatever value was stored
                            // before.
                            check.Checked = !check.Checked;
                            // The notification settings: written to the log when an export failed.
                            var log = (CheckBox)dialog.Controls.Find("chkWriteToEventLogEnabled", true).Single();
                            log.Checked = true;
                            log.DataBindings["Checked"].WriteValue(); // as leaving the field does
                            var condition = (DevExpress.XtraEditors.LookUpEdit)dialog.Controls.Find("cboWriteToLogCondition", true).Single();
                            // The lookup's data source pairs each condition with its caption; only
                            // the captions are recorded, in list order.
                            results.Add(string.Join(",", ((IEnumerable<KeyValuePair<ExportNotifyCondition, string>>)condition.Properties.DataSource).Select(c => c.Value)));
                            condition.EditValue = ExportNotifyCondition.ExportFailed;
                            // Written explicitly, like the log check box; without it the bound
                            // settings would keep their old value when OK saves.
                            condition.DataBindings["EditValue"].WriteValue();
                            Control receiver = dialog.Controls.Find("txtMailReceiver", true).Single();
                            receiver.Text = "plan@example.org";
                            receiver.DataBindings["Text"].WriteValue();
                            ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                        }
                        catch (Exception exception)
                        {
                            // Recording the exception and closing the dialog keeps the test from
                            // waiting on an open dialog. The failure then shows in the asserts.
                            results.Add(exception.ToString());
                            dialog.Close();
                        }
                    });
                    MenuItem(window, "mainmenu.tools.options").PerformClick();
                });
                // Read after the dialog has closed, so this is the value that OK saved.
                results.Add(ts_DataSetting_C.GetGlobalSetting("Export", "HideObsoleteExportProviders", true).ToString());
                // Restored because the started program is shared with the other tests of the
                // collection.
                ts_DataSetting_C.SetGlobalSetting("Export", "HideObsoleteExportProviders", before);
                results.Add(before.ToString());
                var settings = Dependency.Resolve<ISettingsService>();
                var saved = settings.GetGlobalSetting<ExportNotificationSettings>();
                results.Add(saved.WriteToLogEnabled + " " + saved.WriteToLogCondition + " " + saved.EmailReceiver);
                // Overwrites the saved notification settings with a default-constructed object,
                // not with the values held before the test.
                settings.SetGlobalSetting(new ExportNotificationSettings());
                Hand(results.ToArray());
            });

            Assert.Equal("Export Data Options", result[0]);
            Assert.Equal("Export succeeded,Export failed", result[2]);
            // The page loaded the setting on opening and saved the changed ones on OK.
            Assert.Equal(result[4], result[1]);
            // OK must have saved the opposite of what was shown on opening. If False was stored,
            // the box showed False and the setting after OK is True.
            Assert.Equal((!bool.Parse(result[4])).ToString(), result[3]);
            Assert.Equal("True ExportFailed plan@example.org", result[5]);
        }
    }
}
