namespace Jalbeno.DataClasses.Perso.Summen
{
    /// <summary>The number of shifts of a contract by when they start: morning, midday, evening, night.</summary>
    public class DataLage
    {
        public int VertragsNr { get; internal set; }

        public int Morgens { get; internal set; }

        public int Mittags { get; internal set; }

        public int Abends { get; internal set; }

        public int Nachts { get; internal set; }
    }
}
