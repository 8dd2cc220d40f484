namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right a user has for a module group in a permission area (ts_DataUserGruppe.Schreiben).</summary>
    public enum GroupRight
    {
        None = 0,
        Read = 1,
        ReadWrite = 2,
        /// <summary>Allowed (for areas without reading and writing).</summary>
        Allow = ReadWrite,
        Reservations = 2101,
        Schreiben = ReadWrite,
        Write = ReadWrite,
        Edit = ReadWrite,
        JA = ReadWrite,
        Yes = ReadWrite,
        möglich = ReadWrite
    }
}
