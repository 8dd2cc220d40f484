using System;

namespace Jalbeno.DataClasses.Perso.Anforderung
{
    /// <summary>A demand of staff of a work group at an activity on a day: how many are wanted (SollZahl) and planned (IstZahl) from Von to Bis.</summary>
    public class Anforderung
    {
        public ts_DataABGruppe Gruppe { get; set; }

        public DateTime Datum { get; set; }

        public DateTime Von { get; set; }

        public DateTime Bis { get; set; }

        public int SollZahl { get; set; }

        public int IstZahl { get; set; }
    }
}
