using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ActivityFilter
    {
        /// <summary>Only activities of the module groups of the departments.</summary>
        public IEnumerable<ts_DataDienstplanArten> Departments { get; set; }

        /// <summary>Only activities of productions of the genres.</summary>
        public IEnumerable<ts_DataTyp> Genre { get; set; }

        /// <summary>Only activities on the layer (NONE: any).</summary>
        public ts_AuffLayer Layer { get; set; }
    }
}
