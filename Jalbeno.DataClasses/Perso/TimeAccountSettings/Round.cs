namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How minutes are rounded to full hours.</summary>
    public enum Round
    {
        None,
        Up,
        Down
    }
}
