/*
 * Holds, for one fixed activity, settable collections used when casting by collective.
 */
using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Chor.CastByCollective {
    internal class CollectiveActivityModel {
        private readonly ts_DataAuff m_activity;

        public CollectiveActivityModel(ts_DataAuff activity) {
            m_activity = activity;
        }

        public ts_DataAuff Activity { get { return m_activity; } }
        /// <summary>
        /// The keys are pairs of integers. All three collections stay null until assigned.
        /// </summary>
        public IDictionary<Tuple<int, int>, List<ts_DataBesetzungData>> CastGroup { get; set; }
        public List<ts_DataArbeitsbereich> NeededWorkAreas { get; set; }
        public Dictionary<ts_DataArbeitsbereich, List<ts_DataBesetzungStdSoli>> ProductionBasicCastByWorkArea { get; set; }
    }    
}
