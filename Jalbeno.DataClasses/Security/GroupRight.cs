namespace Jalbeno.DataClasses.Security
{
    /// <summary>The right a user has for a group in a permission area (ts_DataUserGruppe.Schreiben).</summary>
    public enum GroupRight
    {
        None = 0,
        Reservations = 2101,

        // The rights part 023 compares: reading, writing (under several names) and full rights (deleting too).
        Read = 1,
        Write = 2,
        Edit = Write,
        Update = Write,
        Allowed = Write,
        allowed = Write,
        Gedurft = Write,
        Ja = Write,
        Yes = Write,
        Full = 3
    }
}
