namespace Jalbeno.Perso.Print
{
    /// <summary>The settings of the month sum print: an empty column for signatures, of the width in millimetres.</summary>
    public class RapportMonthSumPrintSettings
    {
        public RapportMonthSumPrintSettings()
        {
            SignatureColumnWidth = 30;
        }

        public bool AddSignatureColumn { get; set; }

        public float SignatureColumnWidth { get; set; }
    }
}
