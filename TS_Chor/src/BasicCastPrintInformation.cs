using System;

using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Perso;

namespace Jalbeno.Chor {
    /// <summary>
    /// Diese Klasse enthält die zusätzlichen Informationen, welche für einen Ausdruck benötigt werden.
    /// </summary>
    public class BasicCastPrintInformation {
        /// <summary>
        /// Gibt den Manager für die Besetzung zurück
        /// </summary>
        public BasicCastPerPersonManager Manager { get; set; }

        /// <summary>
        /// Druck Template
        /// </summary>
        public ts_DataTemplate Template { get; set; }

        /// <summary>
        /// Wenn ein konverter angegeben wird, wird dieser als Proxy benutzt, um die Daten aufzubereiten
        /// </summary>
        public IConverter Converter { get; set; }

        /// <summary>
        /// Gibt an, ob die Hinweise mitgedruckt werden sollen oder nicht
        /// </summary>
        public bool WithNotes { get; set; }
    }
}
