namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right a user has for a group in a permission area (ts_DataUserGruppe.Schreiben).</summary>
    public enum GroupRight
    {
        None = 0,
        Reservations = 2101
    }
}
