using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ActivityFilter
    {
        /// <summary>Only activities of the module groups of the departments.</summary>
        [XmlIgnore]
        public IEnumerable<ts_DataDienstplanArten> Departments { get; set; }

        /// <summary>Only the activities owned by the department's group.</summary>
        [XmlIgnore]
        public ts_DataDienstplanArten Department { get; set; }

        /// <summary>Leaves out the activities of the count-down types.</summary>
        public bool NoCountDowns { get; set; }

        /// <summary>Whether activities of productions belonging to the production count too; productions hold no parts of that kind here, so it selects nothing more.</summary>
        public bool IncludeParentChildProductions { get; set; }

        /// <summary>Only activities of productions of the genres.</summary>
        [XmlIgnore]
        public IEnumerable<ts_DataTyp> Genre { get; set; }

        /// <summary>Only activities in which one of these persons is cast.</summary>
        [XmlIgnore]
        public IEnumerable<Personal.ts_DataPersonal> Persons { get; set; }

        /// <summary>Leaves out the activities with these numbers ("12,13"; empty or null: none).</summary>
        public string ExcludeActivityIds { get; set; }

        /// <summary>Only activities on the layer (NONE: any).</summary>
        public ts_AuffLayer Layer { get; set; }
    }
}
