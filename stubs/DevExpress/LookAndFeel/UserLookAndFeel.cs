// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress), which is not served: written from its callers.
namespace DevExpress.LookAndFeel
{
    /// <summary>The look and feel of the controls; Default is the one of the whole application.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel s_default = new UserLookAndFeel();

        public static UserLookAndFeel Default
        {
            get { return s_default; }
        }

        public bool UseWindowsXPTheme { get; set; }

        /// <summary>Whether the control takes the application's look and feel (Default) instead of its own.</summary>
        public bool UseDefaultLookAndFeel { get; set; }

        public string SkinName { get; set; }

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
    }
}
