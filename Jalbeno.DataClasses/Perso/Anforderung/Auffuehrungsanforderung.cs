namespace Jalbeno.DataClasses.Perso.Anforderung
{
    /// <summary>The most staff of a work group wanted (Soll) and planned (Ist) at once on a day, in the morning, the day and the evening.</summary>
    public class Auffuehrungsanforderung
    {
        public int SollFrueh { get; set; }

        public int SollTag { get; set; }

        public int SollAbend { get; set; }

        public int IstFrueh { get; set; }

        public int IstTag { get; set; }

        public int IstAbend { get; set; }
    }
}
