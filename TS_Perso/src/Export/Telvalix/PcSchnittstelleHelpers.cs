namespace Jalbeno.Perso.Export.Telvalix
{
    /// <summary>
    /// Enum der Satzarten der Pc-Schnittstelle
    /// </summary>
    public enum Satzart
    {
        /// <summary>
        /// Monatszeitsaldo
        /// </summary>
        Monatszeitsalden = 15,
        /// <summary>
        /// Lohnart
        /// </summary>
        Lohnarten = 17
    }


    /// <summary>
    /// Lohnart der Einheit aus der Pc-Schnittstelle
    /// </summary>
    public enum Einheit
    {
        /// <summary>
        /// Stunden
        /// </summary>
        Stunden = 1,

        /// <summary>
        /// Tage/Betrag
        /// </summary>
        TageBetrag = 2
    }
}
