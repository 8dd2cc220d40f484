namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Whom a person filter of departments keeps: everybody, the employees (an ensemble contract) or the others (contracts of any other kind).</summary>
    public enum EmployeeOrExtern
    {
        All,
        Employee,
        Extern
    }
}
