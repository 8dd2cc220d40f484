namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The kind of a production (ts_DataStueck.Type): an own production or a guest performance.</summary>
    public enum ProductionType
    {
        Own = 0,
        guestspiel = 1,
        Client = guestspiel,
        Off = guestspiel,
        Other = guestspiel,
        PressConfText = guestspiel,
        Sonstiges = guestspiel,
        Tray = guestspiel
    }
}
