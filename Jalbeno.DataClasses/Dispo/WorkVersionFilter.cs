using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects work versions for ts_DataWorkVersion_C: each text given must be contained (in any case)
    /// in its field, SearchText in the title, original title, subtitle, version or catalogue number;
    /// the other values must match.
    /// </summary>
    public class WorkVersionFilter
    {
        /// <summary>The versions of this work only (0: of every work).</summary>
        public int WorkId { get; set; }

        public string SearchText { get; set; }

        public string Title { get; set; }

        public string OriginalTitle { get; set; }

        public string SubTitle { get; set; }

        public string Tonality { get; set; }

        public ts_DataTyp Genre { get; set; }

        /// <summary>A creator of the work.</summary>
        public ts_DataPersonal Author { get; set; }

        /// <summary>The year of the first performance.</summary>
        public int? DebutYear { get; set; }

        public string Version { get; set; }

        public ts_DataPersonal Publisher { get; set; }

        public string CatalogNumber { get; set; }

        public int? PublicationYear { get; set; }

        /// <summary>A two-letter language code among the version's languages.</summary>
        public string LanguageCode { get; set; }

        public string OpusNumber { get; set; }

        public string ISMN { get; set; }

        public string OrderNumber { get; set; }

        public string SetNumber { get; set; }
    }
}
