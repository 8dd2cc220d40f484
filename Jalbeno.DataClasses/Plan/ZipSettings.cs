namespace Jalbeno.DataClasses.Plan
{
    /// <summary>Whether an export profile packs its files into one archive, and its file name.</summary>
    public class ZipSettings
    {
        public bool ZipFiles { get; set; }

        public string ZipName { get; set; }
    }
}
