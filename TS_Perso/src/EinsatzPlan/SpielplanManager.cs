/*
 * Builds a stage-by-day schedule for one department from activities loaded through a filter, and
 * serves it to a grid view. LoadSpielplan must run first. It stores the filter, loads activities,
 * pieces and department details, sorts the activities by stage into a Spielplan, and decides
 * whether the department's per-stage settings apply. AlleBuehnen and SichtbareBuehnen are built
 * lazily from that state and cached until the next load. GetSpielplanZeile, GetStuecke and
 * GetActivitiesOfDay all read from the same Spielplan instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Haltet die Daten und stellt Funktionen zum erstellen und arbeiten mit einem Spielplan zur Verfügung.
    /// </summary>
    public class SpielplanManager
    {
        private Spielplan m_spielplan;
        private readonly SpielplanLayout m_layout;
        private ts_DataAuff_C m_auffuehrungDAL;
        private ts_DataBuehne_C m_buehnenDAL;
        private readonly ts_DataDienstplanArten m_abteilung;
        /// <summary>
        /// Stage settings keyed by ZrNr. This is only filled while UseStageFilter was true at the
        /// last load; otherwise it is null, and every stage falls back to Auto visibility.
        /// </summary>
        private Dictionary<int, ts_DataDienstplanArtenKopf> m_kopfConfig;
        private AuffuehrungsanforderungenManager m_activityRequirementsManager;
        private ts_DataList<ts_DataStueck> m_stuecke;

        /// <summary>
        /// Taken once from the department in the constructor. When true, all stages that are not a
        /// main stage are collapsed into one BuehnenGruppe row.
        /// </summary>
        private readonly bool m_groupGuestPerformingStages;

        /// <summary>
        /// Both cache flags start true so the first property access builds the arrays. ResetCaches
        /// sets them again on every load.
        /// </summary>
        private bool m_alleBuehnenCacheInvalid = true;

        private BuehnenGruppe[] m_alleBuehnenCache;

        private bool m_sichtbareBuehnenCacheInvalid = true;

        private BuehnenGruppe[] m_sichtbareBuehnenCache;
        /// <summary>
        /// The last filter passed to LoadSpielplan. ReLoad reuses it, and Period reads from it.
        /// </summary>
        private ActivityFilter m_filter;

        public SpielplanManager(ts_DataDienstplanArten abteilung)
        {
            m_abteilung = abteilung;
            
            m_groupGuestPerformingStages = abteilung.GroupGuestPerformingStages;
            // An empty or null TimePartitions string gives the default layout; any other value is
            // handed to the layout to parse.
            if (string.IsNullOrEmpty(abteilung.TimePartitions))
            {
                m_layout = new SpielplanLayout();
            }
            else
            {
                m_layout = new SpielplanLayout(abteilung.TimePartitions);
            }
        }

        /// <summary>
        /// Liefert alle Aufführungen eines Tages.
        /// </summary>
        /// <param name="day">Tag des Spielplans</param>
        /// <returns>Aufführungen des Tages</returns>
        public IEnumerable<ts_DataAuff> GetActivitiesOfDay(DateTime day)
        {
            // Flattens the per-stage lists of the day and skips stages that have no list. The
            // query is deferred, so it reads the Spielplan as it is when enumerated. Unlike
            // GetStuecke, the day is passed on without taking .Date.
            return from l in m_spielplan.GetAuffuehrungen(day)
                   where l != null
                   from a in l.ToList()
                   select a;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the stage-filter should be used.
        /// </summary>
        /// <value><c>true</c> if [use stage filter]; otherwise, <c>false</c>.</value>
        public bool UseStageFilter { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether not visible activities should be listed.
        /// </summary>
        /// <value><c>true</c> if [show not visible activities]; otherwise, <c>false</c>.</value>
        public bool ShowNotVisibleActivities { get; set; }

        /// <summary>
        /// Gets the department for which the manager has loaded.
        /// </summary>
        public ts_DataDienstplanArten Abteilung
        {
            get { return m_abteilung; }
        }

        /// <summary>
        /// Gets the period.
        /// </summary>
        /// <value>The period.</value>
        public Zeitraum Period
        {
            get { return m_filter.Period; }
        }

        public BuehnenGruppe[] AlleBuehnen
        {
            get
            {
                if (m_buehnenDAL == null)
                {
                    // m_buehnenDAL is only set inside LoadSpielplan, so reading this before any
                    // load throws.
                    throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
                }
                // The cached array is shared with callers and with SichtbareBuehnen, which may
                // return the very same instance.
                if (m_alleBuehnenCacheInvalid)
                {
                    m_alleBuehnenCache = GetBuehnen();
                    m_alleBuehnenCacheInvalid = false;
                }
                return m_alleBuehnenCache;
            }
        }

        /// <summary>
        /// Gets the visible Stages.
        /// </summary>
        /// <value>The visible Stages.</value>
        public BuehnenGruppe[] SichtbareBuehnen
        {   
            get
            {
                if (m_buehnenDAL == null)
                {
                    throw new NullReferenceException("Internal Data not loaded! Use LoadData first!");
                }
                if (m_sichtbareBuehnenCacheInvalid)
                {
                    m_sichtbareBuehnenCache = GetVisibleBuehnen();
                    m_sichtbareBuehnenCacheInvalid = false;
                }
                return m_sichtbareBuehnenCache;
            }
        }

        /// <summary>
        /// Gets the pieces loaded for the current period.
        /// </summary>
        /// <value>The pieces.</value>
        public ts_DataList<ts_DataStueck> Stuecke
        {
            get { return m_stuecke; }
        }

        /// <summary>
        /// Gets the activities loaded for the current period.
        /// </summary>
        /// <value>The activities.</value>
        public IList<ts_DataAuff> Activities
        {
            get { return m_auffuehrungDAL; }
        }

        /// <summary>
        /// Removes the activity only from the Spielplan. Activities and the cached stage arrays
        /// keep their current contents until the next load.
        /// </summary>
        public void Remove(ts_DataAuff auff)
        {
            m_spielplan.DeleteAuffuehrung(auff);
        }

        /// <summary>
        /// Repeats the full load with the stored filter. Changes to UseStageFilter or
        /// ShowNotVisibleActivities take effect this way.
        /// </summary>
        public void ReLoad()
        {
            LoadSpielplan(m_filter);
        }

        public void LoadSpielplan(ActivityFilter af)
        {
            m_filter = af;
            // Caches are only marked stale here, not rebuilt. They are recomputed on the next
            // property access, after m_spielplan and m_kopfConfig below hold the new data.
            ResetCaches();
            m_auffuehrungDAL = new ts_DataAuff_C(ts_evt.aktConnection, af);
            // This runs before the pieces and department details are loaded from the same DAL
            // instance.
            m_auffuehrungDAL.LoadUncomfirmedLog();
            m_stuecke = new ts_DataList<ts_DataStueck>(m_auffuehrungDAL.LoadStuecke(true).ToArray());
            IList<ts_DataAuffDienstplanArten> abt = m_auffuehrungDAL.LoadDepartmentDetails();
            m_buehnenDAL =
                ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.Buehnen);
            // The Spielplan needs the period and the full stage list before activities can be
            // added per stage.
            m_spielplan = new Spielplan(af.Period, m_buehnenDAL);

            // Stays empty when hidden activities are shown, so the Contains check below filters
            // nothing out.
            var not = new HashSet<int>();
            if (!ShowNotVisibleActivities)
            {
                // Only activities flagged hidden for this department are excluded. A flag set for
                // another department has no effect here.
                var departmentDetails =
                    from n in abt
                    where n.IsNotVisible && n.DepartmentId == m_abteilung.DienstplanArtenID
                    select n.ActivityId;
                not = new HashSet<int>(departmentDetails);
            }

            foreach (var buehne in m_buehnenDAL)
            {
                // Each activity is matched to a stage by ZrNr == Nr. An activity whose ZrNr
                // matches no stage is never added to the Spielplan.
                m_spielplan.AddAuffuehrungen(buehne, Activities.Where(n => n.ZrNr == buehne.Nr && !not.Contains(n.AuffNr)));
            }

            if (UseStageFilter && m_abteilung != null)
            {
                // The stage configuration is only loaded when the filter is on; otherwise it is
                // cleared. ToDictionary throws if two
                // stage entries share the same ZrNr.
                m_kopfConfig = m_abteilung.Stages.ToDictionary(n => n.ZrNr);
            }
            else
            {
                m_kopfConfig = null;
            }

            // Dropped so that GetAuffuehrungsanforderungenManager builds a new one for the new
            // period.
            m_activityRequirementsManager = null;
        }

        private void ResetCaches()
        {
            m_alleBuehnenCacheInvalid = true;
            m_sichtbareBuehnenCacheInvalid = true;
        }

        private BuehnenGruppe[] GetVisibleBuehnen()
        {
            // If every stage is visible, the cached AlleBuehnen array itself is returned instead
            // of a copy.
            var alle = AlleBuehnen;
            var count = alle.Count(t => t.IsVisible);
            if (count == alle.Length)
            {
                return alle;
            }
            // The stages are counted first so the result array has the exact size. The visible
            // stages are copied in their original order.
            var array = new BuehnenGruppe[count];
            int index = 0;
            foreach (var buehnenGruppe in alle.Where(t => t.IsVisible))
            {
                array[index] = buehnenGruppe;
                index++;
            }
            return array;
        }

        /// <summary>
        /// Gibt alle für den Spielplan wichtigen Bühnen zurück.
        /// Beachtet, welche Bühnen einbezohen werden sollen bzw welche nicht.
        /// </summary>
        /// <returns>Bühnenliste für den Spielplan</returns>
        private BuehnenGruppe[] GetBuehnen()
        {            
            if (m_buehnenDAL == null)
            {
                throw new NullReferenceException("Internal Data not loaded! Use LoadSpielplan first!");
            }
            if (m_groupGuestPerformingStages)
            {
                int count = 0;
                // count is the number of stages that are not a main stage (Hauptbuehne).
                for (int index = 0; index < m_buehnenDAL.Count; index++)
                {
                    if (m_buehnenDAL[index].GastspielE != ts_DataBuehne.ts_Gastspiel.Hauptbuehne)
                        count++;
                }
                // Main stages each get a slot, and all other stages share one slot. Example: 5
                // stages with 2 non-main gives 5 - (2 - 1) = 4 slots, for 3 main stages plus 1
                // group. With count 0 every stage gets its own slot.
                var tmp = new BuehnenGruppe[m_buehnenDAL.Count - (count == 0 ? 0 : count - 1)];


                var statischeBuehnen = new ts_DataBuehne[count];
                int j = 0, z = 0;
                bool visibility;
                foreach (ts_DataBuehne buehne in m_buehnenDAL)
                {
                    if (buehne.GastspielE == ts_DataBuehne.ts_Gastspiel.Hauptbuehne)
                    {
                        // Main stages are written to tmp in list order, so after the loop j points
                        // at the last free slot, which is reserved for the group.
                        visibility = GetStageVisibility(buehne);
                        tmp[j] = new BuehnenGruppe(buehne, visibility);
                        j++;
                    }
                    else
                    {
                        statischeBuehnen[z] = buehne;
                        z++;
                    }
                }
                if (count > 0)
                {
                    // The group is visible as soon as any one of its stages is visible. The loop
                    // stops at the first visible stage.
                    bool v = false;
                    foreach (ts_DataBuehne t in statischeBuehnen)
                    {
                        v = GetStageVisibility(t);
                        if (v) break;
                    }
                    var gruppe = new BuehnenGruppe(statischeBuehnen, v);
                    gruppe.Caption = Properties.Resources.SpielplanManager_GroupedGuestStages_Caption;
                    tmp[j] = gruppe;
                }

                return tmp;
            }
            else
            {
                var tmp = new BuehnenGruppe[m_buehnenDAL.Count];
                for (int i = 0; i < m_buehnenDAL.Count; i++)
                {
                    var buehne = m_buehnenDAL[i];
                    bool visibility = GetStageVisibility(buehne);
                    tmp[i] = new BuehnenGruppe(buehne, visibility);
                }
                return tmp;
            }
        }

        private bool GetStageVisibility(ts_DataBuehne stage)
        {
            var visibility = ts_DataDienstplanArtenKopf.tsStageVisibility.Auto;
            // A missing or empty configuration leaves the mode at Auto.
            if (m_kopfConfig != null && m_kopfConfig.Count > 0)
            {
                //Bühnenspezifische Sichtbarkeitseinstellung laden
                int stageId = stage == null ? 0 : stage.Nr;
                // A stage with no entry in the configuration also stays at Auto.
                ts_DataDienstplanArtenKopf head;
                if (m_kopfConfig.TryGetValue(stageId, out head))
                {
                    visibility = head.Visibility;
                }
            }

            // Auto means the stage is shown only when the loaded Spielplan has data for it.
            // TrueVisibility forces it on, and any other mode hides it.
            if (visibility == ts_DataDienstplanArtenKopf.tsStageVisibility.Auto)
            {
                //Stage sichtbar? Berechnet anhand der Anzahl Aufführungen.
                return m_spielplan.ContainsDataForStage(stage);
            }
            else if (visibility == ts_DataDienstplanArtenKopf.tsStageVisibility.TrueVisibility)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gibt die Auffuehrungen der angegeben Bühne im Dienstplan aus
        /// </summary>
        /// <param name="buehne">Bühne für die der Dienstplan erstellt werden soll</param>
        /// <returns>Dient der Datenclass für das Datagrid zum Zeichnen des Dienstplans</returns>
        public SpielplanZeile GetSpielplanZeile(BuehnenGruppe buehne)
        {
            if (m_spielplan == null)
            {
                throw new NullReferenceException("Internal Data not loaded! Use LoadSpielplan first!");
            }
            if (buehne == null)
            {
                throw new ArgumentNullException("buehne");
            }
            // Each call creates a new row object over the shared Spielplan and layout.
            return new SpielplanZeile(m_spielplan, buehne, m_layout);
        }

        /// <summary>
        /// Liefert alle Stücke eines Tages (gemäss Aufführungstypen)
        /// </summary>
        /// <param name="day">Tag.</param>
        /// <param name="activityTypes">Relevant activity types. If null no restriction on activity type.</param>
        /// <returns>Liste mit allen Stücken des Tages</returns>
        public IList<ts_DataStueck> GetStuecke(DateTime day, IEnumerable<ts_DataAuffTyp> activityTypes)
        {
            if (m_spielplan == null)
            {
                throw new NullReferenceException("Internal Data not loaded! Use LoadSpielplan first!");
            }
            // A null type list means no type restriction. Otherwise the types are put in a HashSet
            // for fast lookup per activity.
            var activityTypesLookup = activityTypes == null ? null : new HashSet<ts_DataAuffTyp>(activityTypes);
            // The HashSet drops duplicates, so a piece played several times that day, or on
            // several stages, appears once. The order of the returned list is not defined.
            var l = new HashSet<ts_DataStueck>();
            foreach (var af in m_spielplan.GetAuffuehrungen(day.Date))
            {
                if (af != null)
                {
                    // Cancelled activities never contribute a piece. Each remaining activity is
                    // mapped to its piece through its Snr.
                    var s = af.Where(a => !a.IsCanceled && (activityTypesLookup == null || activityTypesLookup.Contains(a.AuffTyp)))
                                                    .Select(a => Stuecke.Dictonary[a.Snr]);
                    l.AddRange(s);
                }
            }
            return l.ToList();
        }

        public AuffuehrungsanforderungenManager GetAuffuehrungsanforderungenManager()
        {
            // Created lazily on first request and reused until the next load clears it.
            if (m_activityRequirementsManager == null)
            {
                m_activityRequirementsManager = new AuffuehrungsanforderungenManager(m_abteilung, m_spielplan.Period);
            }

            return m_activityRequirementsManager;
        }
    }
}
