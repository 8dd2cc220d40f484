/*
 * Loads every activity type into a list once, in its constructor, sorted by name. Also defines the
 * flag enum that base categories are stored and filtered with. Each named category has its own bit
 * of a long, and the other names are aliases of these bits, of their combinations or of All.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All activity types.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataAuffTyp_C")]
    public partial class ts_DataAuffTyp_C : List<ts_DataAuffTyp>
    {
        /// <summary>
        /// ALL and AllCategorys both hold the all-bits value.
        /// </summary>
        public const ts_BaseCategorys ALL = ts_BaseCategorys.All;

        public const ts_BaseCategorys AllCategorys = ts_BaseCategorys.All;

        public ts_DataAuffTyp_C(TsDBA connection)
        {
            // The list is filled only here, so this instance does not see later changes to
            // AuffTyp.
            AddRange(connection.Load(ts_DataAuffTyp.SelectSql + " ORDER BY t.Name", record => new ts_DataAuffTyp(connection, record)));
        }

        /// <summary>
        /// The base categories of activity types (flags, stored in AuffTyp.BaseCategory); an activity
        /// filter selects the types whose base category lies in its set. All (under the names the parts
        /// give it) holds every category.
        /// </summary>
        [System.Flags]
        public enum ts_BaseCategorys : long
        {
            /// <summary>
            /// None is 0, so (x &amp; None) != 0 is never true; None can only be tested with ==.
            /// </summary>
            None = 0,
            /// <summary>
            /// The base type is long because the bits run up to 43, past the 32 an int holds.
            /// </summary>
            Vorstellung = 1L << 0,
            Performance = Vorstellung,
            Probe = 1L << 1,
            Proben = 1L << 2,
            Veranstaltung = 1L << 3,
            Funktion = 1L << 4,
            Reservation = 1L << 5,
            Wartung = 1L << 6,
            Andere = 1L << 7,
            Gast = 1L << 8,
            Halle1Produktion = 1L << 9,
            Hauz = 1L << 10,
            Hauzvorproduktion = 1L << 11,
            Nachproduktion = 1L << 12,
            VorstellungenIntern = 1L << 13,
            VorstellungenOffen = 1L << 14,
            VP = 1L << 15,
            OP = 1L << 16,
            PR = 1L << 17,
            PP = 1L << 18,
            SP = 1L << 19,
            ZP = 1L << 20,
            SO = 1L << 21,
            SI = 1L << 22,
            AB = 1L << 23,
            Advertising = 1L << 24,
            AlleAbos = 1L << 25,
            JourneesPortes = 1L << 26,
            Matinee = 1L << 27,
            Preview = 1L << 28,
            Premiere = 1L << 29,
            SchoolPerformances = 1L << 30,
            Performances = 1L << 31,
            Talks = 1L << 32,
            OwnProduction = 1L << 33,
            Meetup = 1L << 34,
            External = 1L << 35,
            Leerprobe = 1L << 36,
            Warm_up = 1L << 37,
            Bildungsanlass = 1L << 38,
            Festival = 1L << 39,
            ovv = 1L << 40,
            Second_hand = 1L << 41,
            Saalveranstaltung = 1L << 42,
            Theater = 1L << 43,
            /// <summary>The activities of a production: its performances and rehearsals.</summary>
            Stueck = Vorstellung | Probe | Proben,
            /// <summary>The performances on stage (part 005).</summary>
            isBuehne = Vorstellung,
            /// <summary>
            /// ~0L sets all 64 bits, including the unused ones above bit 43, so All &amp; x equals
            /// x for any flag combination x.
            /// </summary>
            All = ~0L,
            ALL = All,
            Alle = All,
            All2 = All,
            AllType = All,
            NoKBBase = All,
            Plan = All,
            Spielzeit = All,
            /// <summary>
            /// Rehearsals equals Proben alone and leaves out Probe, unlike IsRehearsal, which tests
            /// both.
            /// </summary>
            Rehearsals = Proben
        }
    }
}
