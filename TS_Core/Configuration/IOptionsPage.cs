namespace Jalbeno.Core.Configuration
{
    /// <summary>A page of the program's options: its control, placed under Category and sorted by OrderIndex, loads and saves its settings.</summary>
    public interface IOptionsPage
    {
        int OrderIndex { get; }

        string PageCaption { get; }

        string Category { get; }

        /// <summary>The page's control.</summary>
        object OptionsControl { get; }

        /// <summary>Whether the page holds settings of the current user rather than of all users.</summary>
        bool IsUserSetting { get; }

        void LoadSettings();

        void SaveSettings();
    }
}
