namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Selects press settings for ts_DataPersPresse_C: with InWeb only those of persons published on the web.</summary>
    public class PersPresseFilter
    {
        public bool InWeb { get; set; }
    }
}
