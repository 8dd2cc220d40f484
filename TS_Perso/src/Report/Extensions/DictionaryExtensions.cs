/*
 * Adds amounts per time account into a dictionary, summing onto an existing entry or creating a
 * new one.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Report.Extensions {
    internal static class DictionaryExtensions {

        internal static void AddAnzahl(this IDictionary<ts_DataZeitkonten, double> summen, ts_DataZeitkonten konto, double betrag) {
            // A null account is skipped without error, and its amount is not recorded.
            if (konto != null) {
                if (summen.ContainsKey(konto)) {
                    summen[konto] += betrag;
                } else {
                    summen.Add(konto, betrag);
                }
            }

        }
    }
}
