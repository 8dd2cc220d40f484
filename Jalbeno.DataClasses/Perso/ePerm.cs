namespace Jalbeno.DataClasses.Perso
{
    /// <summary>What the user may do in a department of the duty roster.</summary>
    public enum ePerm
    {
        None = 0,
        Read = 1,
        Write = 2
    }
}
