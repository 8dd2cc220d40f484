using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class CastFilter
    {
        /// <summary>The cast of the activities in the period.</summary>
        public Zeitraum? Period { get; set; }

        public ts_DataPersonal Person { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        /// <summary>The cast of the roles (and tasks) of the group.</summary>
        public ts_DataGroup Group { get; set; }

        /// <summary>The owner groups of the roles (and of the tasks' activities).</summary>
        public IEnumerable<ts_DataGroup> Groups { get; set; }

        /// <summary>Also the cast entries that are cancelled.</summary>
        public bool WithCanceledCast { get; set; }

        /// <summary>Also the cast of cancelled activities.</summary>
        public bool WithCanceledActivities { get; set; }

        /// <summary>Also the cover cast.</summary>
        public bool WithCover { get; set; }

        /// <summary>Loads the persons of the entries with one query.</summary>
        public bool PreloadPersons { get; set; }

        /// <summary>Loads the activities of the entries with one query.</summary>
        public bool PreloadBonuses { get; set; }
    }
}
