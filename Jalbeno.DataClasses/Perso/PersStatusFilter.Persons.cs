using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    public partial class PersStatusFilter
    {
        /// <summary>The persons whose statuses are selected (null: any).</summary>
        public IEnumerable<ts_DataPersonal> Persons { get; set; }

        /// <summary>Only statuses of an absence kind (leave, sickness, short-time work).</summary>
        public bool OnlyAbsent { get; set; }

        /// <summary>Only statuses shown to others (not the ones marked private).</summary>
        public bool OnlyPublic { get; set; }
    }
}
