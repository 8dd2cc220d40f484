/*
 * Loads work versions either by key or by a filter, building a SqlWhere that Load appends to
 * SelectSql together with the ordering. Load then collects the distinct WorkIds of the loaded
 * versions, fetches all of those works with one ts_DataWork_C query and attaches each work to its
 * versions, so that reading Work afterwards needs no query per version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Work versions, ordered by the title of their work and their name; each gets its work loaded with one query for all.</summary>
    public class ts_DataWorkVersion_C : List<ts_DataWorkVersion>
    {
        /// <summary>
        /// w.Title can be used because SelectSql joins Work as w.
        /// </summary>
        private const string OrderBy = " ORDER BY w.Title, t.Version";

        private readonly TsDBA m_connection;

        /// <summary>The version with the primary key (none for -1).</summary>
        public ts_DataWorkVersion_C(TsDBA connection, int workVersionId)
        {
            m_connection = connection;
            // A key no row has, such as -1, gives an empty list.
            Load(new SqlWhere().Add("t.WorkVersionId = {0}", workVersionId));
        }

        /// <summary>The versions the filter selects.</summary>
        public ts_DataWorkVersion_C(TsDBA connection, WorkVersionFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            // A WorkId of 0 means the filter does not restrict the work.
            if (filter.WorkId != 0)
                where.Add("t.WorkId = {0}", filter.WorkId);
            if (!string.IsNullOrEmpty(filter.SearchText))
            {
                // The search text matches anywhere in any of the five columns, ignoring case.
                // Example: "Aida" becomes "%aida%".
                string text = Contained(filter.SearchText);
                where.Add("LOWER(w.Title) LIKE {0} OR LOWER(w.OriginalTitle) LIKE {1} OR LOWER(w.SubTitle) LIKE {2} OR LOWER(t.Version) LIKE {3} OR LOWER(t.CatalogNumber) LIKE {4}", text, text, text, text, text);
            }
            // Each of these adds a condition only when its filter text is non-empty. All of them
            // must hold together.
            AddContains(where, "w.Title", filter.Title);
            AddContains(where, "w.OriginalTitle", filter.OriginalTitle);
            AddContains(where, "w.SubTitle", filter.SubTitle);
            AddContains(where, "w.Tonality", filter.Tonality);
            AddContains(where, "t.Version", filter.Version);
            AddContains(where, "t.CatalogNumber", filter.CatalogNumber);
            AddContains(where, "t.LanguageCodes", filter.LanguageCode);
            AddContains(where, "t.OpusNumber", filter.OpusNumber);
            AddContains(where, "t.ISMN", filter.ISMN);
            AddContains(where, "t.OrderNumber", filter.OrderNumber);
            AddContains(where, "t.SetNumber", filter.SetNumber);
            if (filter.Genre != null)
                where.Add("w.GenreId = {0}", filter.Genre.TypID);
            if (filter.Author != null)
                where.Add("EXISTS (SELECT 1 FROM WorkCreator c WHERE c.WorkId = t.WorkId AND c.PersNr = {0})", filter.Author.PersNr);
            if (filter.Publisher != null)
                where.Add("t.PublisherId = {0}", filter.Publisher.PersNr);
            if (filter.PublicationYear != null)
                where.Add("t.PublicationYear = {0}", filter.PublicationYear.Value);
            // A year is turned into a half-open range. Example: DebutYear 1900 gives DebutDate >=
            // 1900-01-01 and < 1901-01-01, so times during 31 December still count.
            if (filter.DebutYear != null)
                where.Add("w.DebutDate >= {0} AND w.DebutDate < {1}", new DateTime(filter.DebutYear.Value, 1, 1), new DateTime(filter.DebutYear.Value + 1, 1, 1));
            Load(where);
        }

        /// <summary>A new version, inserted by its Save.</summary>
        public ts_DataWorkVersion GetNew()
        {
            return new ts_DataWorkVersion(m_connection);
        }

        private void Load(SqlWhere where)
        {
            AddRange(m_connection.Load(ts_DataWorkVersion.SelectSql + where + OrderBy, record => new ts_DataWorkVersion(m_connection, record), where.Values));
            // One query loads every distinct work. ToDictionary keys the works by WorkId.
            Dictionary<int, ts_DataWork> works = new ts_DataWork_C(m_connection, this.Select(v => v.WorkId).Distinct()).ToDictionary(w => w.WorkId);
            foreach (ts_DataWorkVersion version in this)
            {
                // The lookup throws KeyNotFoundException when the work query did not return a
                // version's work.
                version.AttachWork(works[version.WorkId]);
            }
        }

        private static void AddContains(SqlWhere where, string column, string text)
        {
            // A null or empty text adds no condition.
            if (!string.IsNullOrEmpty(text))
                where.Add("LOWER(" + column + ") LIKE {0}", Contained(text));
        }

        private static string Contained(string text)
        {
            // The text is lowered to match LOWER(column). A % or _ typed by the user acts as a
            // LIKE wildcard.
            return "%" + text.ToLowerInvariant() + "%";
        }
    }
}
