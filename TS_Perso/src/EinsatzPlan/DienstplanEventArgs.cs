/*
 * Event data carrying a single ts_DataDienstplanEintrag, set once when the arguments are created.
 */
using System;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.EinsatzPlan {
    public class DienstplanEventArgs : EventArgs {
        public DienstplanEventArgs(ts_DataDienstplanEintrag eintrag) {
            Eintrag = eintrag;
        }

        public ts_DataDienstplanEintrag Eintrag { get; private set; }
    }
}
