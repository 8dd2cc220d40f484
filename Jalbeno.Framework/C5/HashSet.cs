namespace Jalbeno.Framework.C5
{
    /// <summary>A set of items (the framework's copy of the C5 collection of that name): Add, Contains and enumeration.</summary>
    public class HashSet<T> : System.Collections.Generic.HashSet<T>
    {
    }
}
