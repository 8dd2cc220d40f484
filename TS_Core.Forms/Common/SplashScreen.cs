/*
 * Keeps one borderless startup window in a static field. Show creates it when it is missing or
 * disposed, Hide only hides it for a later Show, and Close disposes it so the next Show builds a
 * new one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms.Common
{
    /// <summary>The window shown while the program starts.</summary>
    public static class SplashScreen
    {
        private static Form s_form;

        public static void ShowSplashScreen()
        {
            if (s_form == null || s_form.IsDisposed)
            {
                s_form = new Form
                {
                    FormBorderStyle = FormBorderStyle.None,
                    StartPosition = FormStartPosition.CenterScreen,
                    ShowInTaskbar = false,
                    Size = new Size(360, 120),
                    BackColor = Color.White
                };
                s_form.Controls.Add(new Label
                {
                    Text = "Jalbeno",
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 20f, FontStyle.Bold)
                });
            }
            s_form.Show();
            // Refresh paints the window at once, since during startup the message loop may not yet
            // be running to paint it.
            s_form.Refresh();
        }

        public static void HideSplashScreen()
        {
            if (s_form != null && !s_form.IsDisposed)
            {
                s_form.Hide();
            }
        }

        public static void CloseSplashScreen()
        {
            if (s_form != null)
            {
                s_form.Close();
                // Clearing the field after disposing lets Show and Hide tell that no window
                // exists.
                s_form.Dispose();
                s_form = null;
            }
        }
    }
}
