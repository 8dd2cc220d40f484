namespace ClassLibrary
{
    /// <summary>
    /// What the Export Viewer keeps for the user between runs: the last opened folder and ZIP
    /// archive, the grid options and the chosen language.
    /// </summary>
    public class ExportViewerUserSettings
    {
        public ExportViewerUserSettings()
        {
            // Both panels are on until the user turns them off, as in the designer.
            ShowCsvFindPanel = true;
            ShowCsvGroupPanel = true;
        }

        public string LastCsvDirectory { get; set; }

        public string LastCsvZipFile { get; set; }

        public bool ShowCsvFindPanel { get; set; }

        public bool ShowCsvGroupPanel { get; set; }

        /// <summary>Two-letter language code, e.g. "de".</summary>
        public string UICulture { get; set; }
    }
}
