using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso.Summen
{
    /// <summary>Cached sums of the time accounts; cleared when the main window reloads.</summary>
    public static class SummenDAL
    {
        private static readonly Dictionary<string, decimal> s_sums = new Dictionary<string, decimal>();

        public static void Clear()
        {
            lock (s_sums)
            {
                s_sums.Clear();
            }
        }
    }
}
