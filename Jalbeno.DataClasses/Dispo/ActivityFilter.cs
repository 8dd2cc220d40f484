using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects activities of a period for ts_DataAuff_C: of types whose base category lies in
    /// BaseCategorys (or of the Categories given), in the Status, Stages and OwnerGroups given; cancelled
    /// ones only WithCanceled, locked ones only WithLocked; main activities, or WithSubActivities the
    /// sub-activities of the ParentActivities. Without WithNoPresseText only activities with a press text
    /// that is not kept out of the press; the FilterBy... flags keep only activities published for sale or
    /// the web, or of productions published on the web. FilterCastByProductionPublishCast limits the cast
    /// report of the loaded activities to productions that publish their cast. OnlyRoomReservations keeps
    /// only activities whose type is a reservation.
    /// </summary>
    public partial class ActivityFilter
    {
        public ActivityFilter(Zeitraum period)
            : this()
        {
            Period = period;
        }

        public ActivityFilter(DateTime start, DateTime end)
            : this(new Zeitraum(start, end))
        {
        }

        /// <summary>A filter whose Period is still to be set.</summary>
        public ActivityFilter()
        {
            BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.All;
            WithCanceled = true;
            WithLocked = true;
            WithNoPresseText = true;
        }

        public Zeitraum Period { get; set; }

        [XmlIgnore]
        public ts_DataAuffTyp_C.ts_BaseCategorys BaseCategorys { get; set; }

        [XmlIgnore]
        public IEnumerable<ts_DataAuffTyp> Categories { get; set; }

        public bool WithCanceled { get; set; }

        public bool WithLocked { get; set; }

        [XmlIgnore]
        public List<ts_AuffStatus> Status { get; set; }

        /// <summary>
        /// Status as stored: XmlSerializer reads a list without its element as an empty list, an array
        /// stays null, so a filter stored without Status comes back without it.
        /// </summary>
        [XmlArray("Status")]
        public ts_AuffStatus[] StatusArray
        {
            get { return Status == null ? null : Status.ToArray(); }
            set { Status = value == null ? null : new List<ts_AuffStatus>(value); }
        }

        [XmlIgnore]
        public IEnumerable<ts_DataBuehne> Stages { get; set; }

        [XmlIgnore]
        public IEnumerable<Security.ts_DataGroup> OwnerGroups { get; set; }

        public bool WithNoPresseText { get; set; }

        public bool FilterByPublishInSale { get; set; }

        public bool FilterByPublishInWeb { get; set; }

        public bool FilterByProductionPublishInWeb { get; set; }

        public bool FilterCastByProductionPublishCast { get; set; }

        public bool OnlyRoomReservations { get; set; }

        public bool WithSubActivities { get; set; }

        [XmlIgnore]
        public IEnumerable<ts_DataAuff> ParentActivities { get; set; }

        /// <summary>Only activities of the production.</summary>
        [XmlIgnore]
        public ts_DataStueck Production { get; set; }
    }
}
