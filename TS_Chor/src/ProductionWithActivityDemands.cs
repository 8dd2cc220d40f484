/*
 * Splits one production's activities into performances and rehearsals, each sorted by start, and
 * pairs each activity with the work areas its cast needs. The first performance date and cached
 * per-area rehearsal counts are read from these two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Chor.CastByCollective;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Chor {
    public class ProductionWithActivityDemands {
        private readonly Dictionary<ts_DataArbeitsbereich, int> m_neededWorkAreaDict = new Dictionary<ts_DataArbeitsbereich, int>();
        [NotNull]
            private readonly IList<ActivityDemands> m_performaces;
        [NotNull]
            private readonly IList<ActivityDemands> m_rehearsals;

        public ProductionWithActivityDemands(ts_DataStueck production, IList<ActivityDemands> activityDemands) {
            Production = production;
            // Activities flagged as neither performance nor rehearsal are left out of both lists,
            // and one flagged as both lands in each list.
            m_performaces = activityDemands.Where(n => n.Activity.AuffTyp.IsPerformance).OrderBy(n => n.Activity.Start).ToList();
            m_rehearsals = activityDemands.Where(n => n.Activity.AuffTyp.IsRehearsal).OrderBy(n => n.Activity.Start).ToList();
        }

        /// <summary>
        /// The lists are sorted by Start but this returns Datum of the earliest performance; with
        /// no performances it yields default(DateTime).
        /// </summary>
        public DateTime First {
            get { 
                if(m_performaces.Any()){
                    return m_performaces.First().Activity.Datum;
                }

                return default(DateTime);
            }
        }

        public ts_DataStueck Production{ get; private set;}

        public IList<ActivityDemands> Performanses
        {
            get { return m_performaces; }
        }

        public IList<ActivityDemands> Rehearsals
        {
            get { return m_rehearsals; }
        }

        /// <summary>
        /// Counts rehearsals whose NeededWorkAreas contain the area, e.g. three rehearsals of which
        /// two list area A give 2. The count is stored on the first call per area and reused
        /// afterwards.
        /// </summary>
        public int RehersalCountByWorkArea(ts_DataArbeitsbereich workArea)
        {
            if(!m_neededWorkAreaDict.ContainsKey(workArea)){
                m_neededWorkAreaDict.Add(workArea, m_rehearsals.Count(n => n.NeededWorkAreas.Contains(workArea)));
            }
            return m_neededWorkAreaDict[workArea];
        }
    }

    public class ActivityDemands
    {
        public ActivityDemands(ts_DataAuff activity, IList<ts_DataArbeitsbereich> neededWorkAreas)
        {
            Activity = activity;
            NeededWorkAreas = neededWorkAreas;
        }

        public ts_DataAuff Activity { get; set; }
        public IList<ts_DataArbeitsbereich> NeededWorkAreas { get; set; }
    }
}
