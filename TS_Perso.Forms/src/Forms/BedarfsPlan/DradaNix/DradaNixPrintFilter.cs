using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>
    /// Das Objekt, das alle Druckparameter aufnehmen soll und in das Konfigurationsfile serialisiert wird.
    /// </summary>
    public class DradaNixPrintFilter
    {
        /// <summary>
        /// Both lists start empty so a filter created in code, or read from a file lacking these
        /// elements, can be enumerated without null checks.
        /// </summary>
        public DradaNixPrintFilter()
        {
            ActivityTypeNames = new List<string>();
            WorkgroupIds = new List<int>();
        }
        /// <summary>
        /// Der zu berücksichtigende Zeitraum.
        /// </summary>
        [XmlIgnore]
        public Zeitraum Period { get; set; }

        /// <summary>
        /// Die Abteilung, die alles enthält.
        /// </summary>
        [XmlIgnore]
        public ts_DataDienstplanArten Department { get; set; }

        /// <summary>
        /// Hierdurch wird die Sortierungsrichtlinie für den Ausdruck festgelegt.
        /// </summary>
        public DradaNixReportSort Sort { get; set; }

        /// <summary>
        /// Hierdurch wird der Filter (nichts, nur zugweisen, nur nicht-zugwiesen) auf die Aufgaben/Countdowns festgelegt.
        /// </summary>
        public TaskAssignment TaskAssignmentFilter { get; set; }

        /// <summary>
        /// Hierdurch wird die Anzahl der leeren Zeilen pro Tag im Ausdruck festgelegt.
        /// </summary>
        public int EmptyRowCountPerDay { get; set; }

        /// <summary>
        /// Falls <code>true</code>, werden die Countdown nach Edier, Aufnahme und Sendung gruppiert ausgedruckt.
        /// Falls <code>false</code>, entscheidet Dradanix die Gruppierung.
        /// </summary>
        public bool GroupCountdowns { get; set; }

        /// <summary>
        /// Falls <code>true</code>, werden die zugewiesenen Aufgaben ausgedruckt.
        /// </summary>
        public bool PrintActivityTasks { get; set; }

        /// <summary>
        /// Falls <code>true</code>, werden die nicht-zugewiesenen Aufgaben ausgedruckt.
        /// </summary>
        public bool PrintDailyTasks { get; set; }

        /// <summary>
        /// Die Art der Produktionen, die ausgedruckt werden sollen.
        /// </summary>
        public List<string> ActivityTypeNames { get; set; }

        /// <summary>
        /// Falls <code>true</code>, werden die tagesgenauen Schichten ausgedruckt.
        /// </summary>
        public bool PrintShifts { get; set; }

        /// <summary>
        /// Falls <code>true</code>, werden Tage ohne Inhalt nicht ausgewiesen.
        /// </summary>
        public bool PrintWithoutEmptyRows { get; set; }

        /// <summary>
        /// Falls <code>true</code>, werden die Notizen der einzelnen Maßnahmen innerhalb des Tages ausgedruckt.
        /// </summary>
        public bool PrintNotes { get; set; }

        /// <summary>
        /// Die Kopfzeile des Ausdrucks.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Die Art der Produktionen, die ausgedruckt werden sollen.
        /// </summary>
        [XmlIgnore]
        public List<ts_DataAuffTyp> ActivityTypes
        {
            get
            {
                // Each stored name can yield several activity types, and a type may match more
                // than one name; Distinct removes such repeats. An empty name list gives an empty
                // result.
                var lst = Enumerable.Empty<ts_DataAuffTyp>();
                foreach (var item in ActivityTypeNames)
                {
                    // Only the names are serialized, so the types are looked up again on every
                    // read and names that no longer exist simply yield nothing.
                    lst = lst.Concat(TreeViewHelper.GetAuffTypByName(item, false));
                }
                return lst.Distinct().ToList();
            }
        }

        /// <summary>
        /// Die Ids der A-Gewerke, die ausgedruckt werden sollen.
        /// </summary>
        public List<int> WorkgroupIds { get; set; }

        /// <summary>
        /// Die A-Gewerke, die ausgedruckt werden sollen.
        /// </summary>
        [XmlIgnore]
        public Dictionary<ts_DataABGruppe, bool> Workgroups
        {
            get
            {
                // Every work group in the cache gets a key, with true only where its id is stored,
                // so a list of checkboxes can be bound directly. Ids no longer in the cache are
                // not shown.
                var ret = new Dictionary<ts_DataABGruppe, bool>();
                // Read from the shared cache on each access; the cast assumes the cache returns a
                // work-group collection for this key.
                var groups = ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ABGruppe);
                foreach (var group in (ts_DataABGruppe_C)groups)
                {
                    ret.Add(group, WorkgroupIds.Contains<int>(group.ABGruppeId));
                }
                return ret;
            }
            set
            {
                // Only the checked groups survive as ids; assigning a dictionary replaces the
                // whole id list, so groups absent from it become unselected.
                WorkgroupIds = value.Where(a => a.Value).Select(a => a.Key.ABGruppeId).ToList();
            }
        }

        /// <summary>
        /// Der Zeilenheader-Formatstring. Enthält alle Argumente aus <code>System.DateTime.ToString()</code>.
        /// </summary>
        public string HeaderFormat { get; set; }
    }
}
