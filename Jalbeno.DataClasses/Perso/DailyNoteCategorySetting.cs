namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Whether a category of day notes shows in a department's roster, and where among the others.</summary>
    public class DailyNoteCategorySetting
    {
        public int CategoryId { get; set; }

        public bool Visible { get; set; } = true;

        public int OrderNumber { get; set; }
    }
}
