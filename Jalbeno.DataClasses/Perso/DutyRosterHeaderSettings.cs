using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Which activities the header of a department's duty roster shows: of some genres, and of a layer or of some activity types.</summary>
    public class DutyRosterHeaderSettings
    {
        public DutyRosterHeaderSettings()
        {
            GenreIds = new List<int>();
            ActivityTypeIds = new List<int>();
        }

        public List<int> GenreIds { get; set; }

        public List<int> ActivityTypeIds { get; set; }

        /// <summary>The genres as the names of the nodes of a genre tree (their keys).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> GenreNodeNames
        {
            get { return GenreIds.Select(i => i.ToString()).ToList(); }
            set { GenreIds = value == null ? new List<int>() : value.Select(int.Parse).ToList(); }
        }

        /// <summary>The activity types as the names of the nodes of an activity type tree (their keys).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> ActivityNodeNames
        {
            get { return ActivityTypeIds.Select(i => i.ToString()).ToList(); }
            set { ActivityTypeIds = value == null ? new List<int>() : value.Select(int.Parse).ToList(); }
        }

        public bool FilterByLayer { get; set; }

        public ts_AuffLayer Layer { get; set; }

        /// <summary>The genres (ts_DataTyp) shown; none for all.</summary>
        public IEnumerable<ts_DataTyp> GetGenres()
        {
            return GenreIds.Count == 0 ? Enumerable.Empty<ts_DataTyp>() : new ts_DataTyp_C(ts_evt.aktConnection).Where(t => GenreIds.Contains(t.Value)).ToList();
        }

        /// <summary>The activity types shown; null for all.</summary>
        public IEnumerable<ts_DataAuffTyp> GetActivityTypes()
        {
            return ActivityTypeIds.Count == 0 ? null : new ts_DataAuffTyp_C(ts_evt.aktConnection).Where(t => ActivityTypeIds.Contains(t.AuffTNr)).ToList();
        }

        /// <summary>The layer shown; NONE when the header is not filtered by layer.</summary>
        public ts_AuffLayer GetLayer()
        {
            return FilterByLayer ? Layer : ts_AuffLayer.NONE;
        }
    }
}
