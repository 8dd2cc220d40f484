/*
 * Holds one contract number and a sum, both fixed when the object is constructed.
 */
namespace Jalbeno.DataClasses.Perso.Summen
{
    /// <summary>A sum of a contract.</summary>
    public class DataSum
    {
        public DataSum(int vertragsNr, double summe)
        {
            VertragsNr = vertragsNr;
            Summe = summe;
        }

        public int VertragsNr { get; private set; }

        public double Summe { get; private set; }
    }
}
