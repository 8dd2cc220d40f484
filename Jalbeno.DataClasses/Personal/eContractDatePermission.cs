namespace Jalbeno.DataClasses.Personal
{
    /// <summary>What a user may do with contract dates.</summary>
    public enum eContractDatePermission
    {
        None = 0,
        ReadonlyList = 1,
        Full = 2
    }
}
