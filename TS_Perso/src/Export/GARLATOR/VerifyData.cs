/*
 * Accumulates the GARLATOR verify totals: each UpdateVerifyInformation call counts one
 * GarlatorLohnartDaten entry, adds its personnel number to the sum and counts its info type, and
 * GarlatorVerifyRecord turns the totals into the closing record.
 */
using System.Collections.Generic;

namespace Jalbeno.Perso.Export.GARLATOR
{
    public class VerifyData
    {
        readonly IDictionary<string, int> m_infoTypeInformation = new Dictionary<string, int>();

        public int NumberOfDataEntries { get; set; }
        public long SumOfAllPersonalNumbers { get; set; }

        public IDictionary<string, int> InfoTypeInformation
        {
            get
            {
                return m_infoTypeInformation;
            }
        }

        /// <summary>
        /// Example: entries with personnel numbers 10 and 25 and info types "X" and null give
        /// NumberOfDataEntries 2, SumOfAllPersonalNumbers 35 and InfoTypeInformation {"X": 1}.
        /// </summary>
        public void UpdateVerifyInformation(GarlatorLohnartDaten data)
        {
            NumberOfDataEntries++;
            SumOfAllPersonalNumbers += data.PersonalNumber;

            UpdateInfoTypeCount(data.Infotype);
        }

        private void UpdateInfoTypeCount(string infoType)
        {
            // Entries without an info type still count toward both totals but get no per-type
            // slot.
            if (string.IsNullOrEmpty(infoType))
                return;
            
            int count;
            if (InfoTypeInformation.TryGetValue(infoType, out count ))
            {
                InfoTypeInformation[infoType] = ++count;
                return;
            }

            InfoTypeInformation.Add(infoType, 1);
        }
    }
}
