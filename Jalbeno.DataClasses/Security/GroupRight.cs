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
        /// <summary>Writing (the order parts' name of ReadWrite).</summary>
        Write = ReadWrite,
        /// <summary>Allowed (the order parts' name of ReadWrite).</summary>
        WithPermission = ReadWrite,
        Reservations = 2101,

        // The rights part 023 compares: writing under several names, and full rights (deleting too).
        Edit = Write,
        Update = Write,
        Allowed = Write,
        allowed = Write,
        Gedurft = Write,
        Ja = Write,
        Yes = Write,
        Full = 3,

        // The names part 030 gives writing.
        Schreiben = ReadWrite,
        JA = ReadWrite,
        möglich = ReadWrite
    }
}
