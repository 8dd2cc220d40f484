namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The kind of value an extra field of contracts holds.</summary>
    public enum FieldDataType
    {
        Char = 0,
        Memo = 1,
        Int = 2,
        Float = 3,
        Bool = 4,
        Date = 5
    }
}
