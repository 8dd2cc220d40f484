using System.Drawing;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A sum of a contract in the duty roster: its value, caption, colour and explanation, the period it covers and the time account values it starts from.</summary>
    public class SumItem
    {
        public SumItem()
        {
            TimeAccountSum = new ts_DataZeitkontenMonat_C.TimeAccountSum();
        }

        public double Sum { get; set; }

        public string Caption { get; set; }

        public Color Color { get; set; }

        /// <summary>How the sum came about (lines of text, tab separated).</summary>
        public string Info { get; set; }

        public Zeitraum Period { get; set; }

        /// <summary>The time account values of the contract the sum starts from.</summary>
        public ts_DataZeitkontenMonat_C.TimeAccountSum TimeAccountSum { get; set; }

        /// <summary>The part of the sum that comes from the planned duty roster.</summary>
        public double ValueFromDispo { get; set; }
    }
}
