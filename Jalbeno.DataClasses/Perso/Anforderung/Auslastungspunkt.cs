using System;

namespace Jalbeno.DataClasses.Perso.Anforderung
{
    /// <summary>How many staff are needed from a moment on.</summary>
    public class Auslastungspunkt
    {
        public DateTime Zeitpunkt { get; set; }

        public int Anzahl { get; set; }
    }
}
