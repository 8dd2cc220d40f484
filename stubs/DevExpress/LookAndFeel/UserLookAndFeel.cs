// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress), which is not served: written from its callers.
using System;

namespace DevExpress.LookAndFeel
{
    /// <summary>The look and feel of the controls; Default is the one of the whole application.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel s_default = new UserLookAndFeel();
        private LookAndFeelStyle m_style = LookAndFeelStyle.Skin;
        private bool m_useWindowsXPTheme;

        public static UserLookAndFeel Default
        {
            get { return s_default; }
        }

        /// <summary>Raised when a setting changes, so controls can redraw.</summary>
        public event EventHandler StyleChanged;

        public bool UseWindowsXPTheme
        {
            get { return m_useWindowsXPTheme; }
            set { m_useWindowsXPTheme = value; OnStyleChanged(); }
        }

        /// <summary>Whether the control takes the application's look and feel (Default) instead of its own.</summary>
        public bool UseDefaultLookAndFeel { get; set; }

        public string SkinName { get; set; }

        public LookAndFeelStyle Style
        {
            get { return m_style; }
            set { m_style = value; OnStyleChanged(); }
        }

        private void OnStyleChanged()
        {
            if (StyleChanged != null)
            {
                StyleChanged(this, EventArgs.Empty);
            }
        }
    }
}
