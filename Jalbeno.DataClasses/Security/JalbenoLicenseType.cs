namespace Jalbeno.DataClasses.Security
{
    /// <summary>The kind of seat a user holds for a product.</summary>
    public enum JalbenoLicenseType
    {
        View = 1,
        Full = 2
    }
}
