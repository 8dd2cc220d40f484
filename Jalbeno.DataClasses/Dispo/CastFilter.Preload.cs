namespace Jalbeno.DataClasses.Dispo
{
    public partial class CastFilter
    {
        /// <summary>Whether the activities come with the cast entries; the entries load their activity when first asked in any case.</summary>
        public bool PreloadActivities { get; set; }
    }
}
