// Stand-in for Microsoft.SqlServer.MessageBox (Microsoft.ExceptionMessageBox), which is not served.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.SqlServer.MessageBox
{
    /// <summary>
    /// Shows an exception: the icon of Symbol, the messages of the first MessageLevelDefault exceptions of
    /// its inner chain, the buttons of Buttons (Custom: those set by SetButtonText) and (ShowToolBar) a
    /// button that copies the full details. CustomDialogResult tells which custom button closed it.
    /// </summary>
    public class ExceptionMessageBox
    {
        private readonly Exception m_exception;
        private string[] m_buttonTexts = { "OK" };

        public ExceptionMessageBox(Exception exception)
        {
            m_exception = exception;
            MessageLevelDefault = 1;
        }

        public Font Font { get; set; }

        public ExceptionMessageBoxButtons Buttons { get; set; }

        public string Caption { get; set; }

        public bool ShowToolBar { get; set; }

        public int MessageLevelDefault { get; set; }

        public ExceptionMessageBoxSymbol Symbol { get; set; }

        public ExceptionMessageBoxDefaultButton DefaultButton { get; set; }

        public ExceptionMessageBoxDialogResult CustomDialogResult { get; private set; }

        public void SetButtonText(params string[] texts)
        {
            m_buttonTexts = texts;
        }

        public DialogResult Show(IWin32Window owner)
        {
            StringBuilder message = new StringBuilder();
            Exception exception = m_exception;
            for (int level = 0; exception != null && level < Math.Max(1, MessageLevelDefault); level++, exception = exception.InnerException)
            {
                message.AppendLine(exception.Message);
            }

            using (Form form = new Form { Text = Caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Font = Font ?? SystemFonts.MessageBoxFont })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(10) };
                FlowLayoutPanel text = new FlowLayoutPanel { WrapContents = false, AutoSize = true };
                Icon icon = SymbolIcon(Symbol);
                if (icon != null)
                {
                    text.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
                }
                text.Controls.Add(new Label { Text = message.ToString(), AutoSize = true, MaximumSize = new Size(600, 0) });
                panel.Controls.Add(text);
                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
                if (ShowToolBar)
                {
                    Button copy = new Button { Text = "Copy", AutoSize = true };
                    copy.Click += (sender, e) => Clipboard.SetText(m_exception.ToString());
                    buttons.Controls.Add(copy);
                }
                CustomDialogResult = ExceptionMessageBoxDialogResult.None;
                // Only Custom gives buttons here: for OK, OKCancel, YesNo and the other fixed
                // choices this stub shows no buttons except Copy, unlike the real box, which shows
                // the chosen buttons.
                if (Buttons == ExceptionMessageBoxButtons.Custom)
                {
                    for (int i = 0; i < m_buttonTexts.Length; i++)
                    {
                        ExceptionMessageBoxDialogResult result = ExceptionMessageBoxDialogResult.Button1 + i;
                        Button button = new Button { Text = m_buttonTexts[i], AutoSize = true, DialogResult = DialogResult.OK };
                        button.Click += (sender, e) => CustomDialogResult = result;
                        buttons.Controls.Add(button);
                        if ((int)DefaultButton == i)
                        {
                            form.AcceptButton = button;
                        }
                    }
                }
                panel.Controls.Add(buttons);
                form.Controls.Add(panel);
                return form.ShowDialog(owner);
            }
        }

        /// <summary>The system icon of the symbol.</summary>
        private static Icon SymbolIcon(ExceptionMessageBoxSymbol symbol)
        {
            // Only Error gets an icon in this stub; the real box also shows icons for the warning,
            // information, question and other symbols.
            switch (symbol)
            {
                case ExceptionMessageBoxSymbol.Error:
                    return SystemIcons.Error;
                default:
                    return null;
            }
        }
    }
}
