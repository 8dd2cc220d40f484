using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export.GARLATOR
{
    public struct GarlatorLohnartDaten
    {
        /// <summary>
        /// The trailing notes give record type, field format and length from the interface layout.
        /// </summary>
        public long PersonalNumber;             // 1 N bei jedem Satz                        8
        public string Infotype;                  // 0 für Monatsabrechnung, -1 für Steuer 2
        public string WageType;                 // 1 N4 bei SATZART 16 / N 2 17     Nummer der Lohnart 
        public string CostCenterNumber;         // 2 G 10 PROFIT-Kostenstelle, (Arbeitsauftrag, Projekt)
        /// <summary>
        /// Used only for record type 17.
        /// </summary>
        public YearMonth ValidityPeriod;        // 1 N6 nur bei SATZART 17 / K      Abrechnungsmonat
        public double Amount;                   // 1 N11  / N11.2                   Betrag
        public double NumHours;                 // 1 N10 / N10.2                    Anzahl
        /// <summary>
        /// Separate from PersonalNumber; it holds a person number and name alongside the interface
        /// fields.
        /// </summary>
        public int PersonNo;                    
        public string PersonName;

    }
}
