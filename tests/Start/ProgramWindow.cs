using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalbeno.Core;

namespace Jalbeno.Tests.Start
{
    /// <summary>
    /// The main window of the program that <see cref="ProgramStart"/> started, the forms and controls in it, and what a
    /// test's work in the program domain hands back for the asserts (xunit's exceptions do not cross domains).
    /// </summary>
    public static class ProgramWindow
    {
        /// <summary>The file <see cref="Hand"/> writes; tests hand values into the program domain beside it (ResultFile + ".port").</summary>
        public static readonly string ResultFile = Path.Combine(Path.GetTempPath(), "jalbeno-test-result-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");

        /// <summary>Runs the work once the shell's main window shows and ends the program after; what went wrong in the work comes back as an exception with its text.</summary>
        public static void WithMainWindow(IShell shell, Action<Form> work)
        {
            string failure = null;
            shell.MainWindowShown += (sender, e) =>
            {
                try
                {
                    work((Form)shell.MainWindow);
                }
                catch (Exception exception)
                {
                    failure = exception.ToString();
                }
                finally
                {
                    shell.ExitApplication();
                }
            };
            shell.ShowMainWindow();
            if (failure != null)
                throw new InvalidOperationException(failure);
        }

        /// <summary>Hands the results (as invariant text) from the program domain to <see cref="Result"/>.</summary>
        public static void Hand(params object[] results)
        {
            File.WriteAllText(ResultFile, string.Join("\u0001", results.Select(r => Convert.ToString(r, System.Globalization.CultureInfo.InvariantCulture))));
        }

        /// <summary>Runs the work in the program domain and gives back what it handed.</summary>
        public static string[] Result(CrossAppDomainDelegate work)
        {
            File.Delete(ResultFile);
            ProgramStart.InProgramDomain(work);
            string[] results = File.ReadAllText(ResultFile).Split('\u0001');
            File.Delete(ResultFile);
            return results;
        }

        /// <summary>The first control of type T under the parent (depth first) that matches, if a match is given; null if there is none.</summary>
        public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child is T && (match == null || match((T)child)) ? (T)child : Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The first control of type T under the parent with the name.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>The items of the collection with those of their drop-downs, at every depth.</summary>
        public static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        /// <summary>The value of an instance field of the owner, private ones included.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Answers the next save dialog (Mono's file dialog) with the file.</summary>
        public static void SaveAs(string file)
        {
            WhenShown<Form>(save =>
            {
                Find<ComboBox>(save, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Find<Button>(save, b => b.Text.Contains("Save")).PerformClick();
            }, f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
        }

        /// <summary>Runs the action on the first shown open form of type T that matches, if a match is given (from a timer, so also while a modal dialog runs).</summary>
        public static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }
    }
}
