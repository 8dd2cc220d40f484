using System;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    /// <summary>A staff demand (job) of a count-down put on the clipboard by its number, to be copied into another count-down.</summary>
    [Serializable]
    public class CopyJobClipboardData
    {
        public CopyJobClipboardData(ts_DataBesetzungStd job)
        {
            JobId = job.Rolleid;
        }

        public int JobId { get; private set; }
    }
}
