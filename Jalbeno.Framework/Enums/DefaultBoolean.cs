namespace Jalbeno.Framework.Enums
{
    /// <summary>A yes/no setting that may also be left open (Undefined: taken from elsewhere).</summary>
    public enum DefaultBoolean
    {
        Undefined,
        True,
        False
    }
}
