using System;
using System.Text;
using System.Text.RegularExpressions;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Export.Telvalix
{
    /// <summary>
    /// One fixed-width line of wage-type data for the payroll file; ToString defines the column
    /// layout.
    /// </summary>
    public class LohnartDatensatz
    {
        private static readonly Regex ExportDataRegex;

        static LohnartDatensatz()
        {
            // Matches export tags like "LA[4200]TA[x]TG[y]"; only tags with wage type 4200 add the
            // extra activity fields.
            ExportDataRegex = new Regex(@"^LA\[(?<LA>\w+)]TA\[(?<TA>\w+)]TG\[(?<TG>\w+)]$");
        }

        /// <summary>
        /// Satzart (Pflichtfeld).
        /// </summary>
        public Satzart Satzart { get; set; }

        /// <summary>
        /// Personal-Nummer (Pflichtfeld).
        /// </summary>
        public long Personalnummer { get; set; }

        /// <summary>
        /// Jahr des Aenderungsdatums (Pflichtfeld).
        /// Format "yyyy"
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Monat des Aenderungsdatums (Pflichtfeld).
        /// Format "mm" z.B. "01","02", .....
        /// </summary>
        public int Month { get; set; }

        /// <summary>
        /// Tag des Aenderungsdatums (Pflichtfeld).
        /// Format "tt" z.B. "01","02".....
        /// </summary>
        public int Day { get; set; }
        
        /// <summary>
        /// Lohnart (Pflichtfeld).
        /// </summary>        
        public string Lohnart { get; set; }

        /// <summary>
        /// Betrag (optional)
        /// </summary>        
        public double Betrag { get; set; }

        /// <summary>
        /// Verrechnungsschluessel (optional)
        /// </summary>        
        public char Verrechnungsschluessel { get; set; }

        /// <summary>
        /// Einheit
        /// </summary>
        public Einheit Einheit { get; set; }

        public int PersNr { get;set; }

        public string PersName { get; set; }
        public string Tag { get; set; }     

        public override string ToString()
        {
            var sb = new StringBuilder(32);
            sb.AppendFormat("{0:00}", (int)Satzart);
            // Numbers with more than eight digits are not cut, so they widen the line and shift
            // every later column.
            sb.AppendFormat("{0:00000000}", Personalnummer);
            sb.AppendFormat("{0:0000}", Year);
            sb.AppendFormat("{0:00}", Month);
            sb.AppendFormat("{0:00}", Day);
            sb.AppendFormat("{0,-4}", Lohnart.Length > 4 ? Lohnart.Substring(0, 4) : Lohnart);
            // Amounts are written without leading zeros with up to two decimals and a trailing
            // minus sign. Example: -12.5 becomes "12.5-" padded to 8 characters; 0 becomes an
            // empty field.
            var betrag = string.Format("{0:#.##}", Math.Abs(Betrag));
            if (Betrag < 0)
            {
                betrag += "-";
            }
            sb.AppendFormat("{0,-8}", betrag);
            sb.Append(" "); // 1 Stelle von Verrechnungsschluessel (kann auch leer sein)
            switch (Einheit)
            {
                case Einheit.Stunden:
                    sb.Append('h');
                    break;
                case Einheit.TageBetrag:
                    sb.Append('d');
                    break;
                default:
                    sb.Append(' ');
                    break;
            }
            // A null Tag makes Regex.Match throw; the DAL always sets it to at least "".
            var m = ExportDataRegex.Match(Tag);
            if (m.Success && m.Groups["LA"].Value == "4200")
            {
                //Ausgabe der Info Taetigkeitsart (ta) & Taetigkeitsgruppe (tg)
                sb.AppendFormat("{0, -2}{1, -8}", m.Groups["TA"].Value, m.Groups["TG"].Value);
            }
            

            return sb.ToString();
        }
    }
}
