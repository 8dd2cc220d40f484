/*
 * Represents an editable work row whose fields change through Set. The debut date lives in a
 * DateOrYear object, and its own change events are forwarded as a change of DebutDateOrYear.
 * Saving uses the Table, KeyColumn, Columns and GetValues members, and Key receives the id.
 * Creators and versions load on first read, an unsaved work with WorkId 0 runs no version query,
 * and Delete removes dependent rows before the work itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table Work: a musical work with its creators and versions (editions), which load
    /// on first use.
    /// </summary>
    public class ts_DataWork : ts_DataWorkBase
    {
        internal const string SelectSql = "SELECT t.WorkId, t.Title, t.OriginalTitle, t.SubTitle, t.Description, t.Language, t.Tonality, t.GenreId, t.DebutPlace, t.DebutDate, t.DebutYearOnly, t.LastModified, t.UserModified FROM Work t";

        private string m_title;
        private string m_originalTitle;
        private string m_subTitle;
        private string m_description;
        private string m_language;
        private string m_tonality;
        private int? m_genreId;
        private string m_debutPlace;
        /// <summary>
        /// Readonly, so one instance lasts as long as the work; each constructor hooks its
        /// PropertyChanged once.
        /// </summary>
        private readonly DateOrYear m_debutDateOrYear = new DateOrYear();
        private ts_DataWorkCreator_C m_creators;
        private WorkVersionList m_versions;

        internal ts_DataWork(TsDBA connection) : base(connection)
        {
            // A new work has WorkId 0 and no values, so any edit of the debut date counts as a
            // change.
            m_debutDateOrYear.PropertyChanged += (sender, e) => Changed("DebutDateOrYear");
        }

        internal ts_DataWork(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WorkId = Field<int>(record, 0);
            m_title = Field<string>(record, 1);
            m_originalTitle = Field<string>(record, 2);
            m_subTitle = Field<string>(record, 3);
            m_description = Field<string>(record, 4);
            m_language = Field<string>(record, 5);
            m_tonality = Field<string>(record, 6);
            m_genreId = Field<int?>(record, 7);
            m_debutPlace = Field<string>(record, 8);
            m_debutDateOrYear.Date = Field<DateTime?>(record, 9);
            m_debutDateOrYear.IsYearOnly = Field<bool>(record, 10);
            // Hooked only after Date and IsYearOnly are filled, so loading raises no change;
            // MarkSaved then starts the row as unchanged.
            m_debutDateOrYear.PropertyChanged += (sender, e) => Changed("DebutDateOrYear");
            MarkSaved();
        }

        protected override string Table
        {
            get { return "Work"; }
        }

        protected override string KeyColumn
        {
            get { return "WorkId"; }
        }

        protected override string[] Columns
        {
            // Returns a new array on each read. Its order must match GetValues, where DebutDate
            // and DebutYearOnly both come from DebutDateOrYear.
            get { return new[] { "Title", "OriginalTitle", "SubTitle", "Description", "Language", "Tonality", "GenreId", "DebutPlace", "DebutDate", "DebutYearOnly" }; }
        }

        protected override object[] GetValues()
        {
            // m_genreId is written directly, so saving needs no cache lookup, and a genre id
            // missing from the cache is still kept.
            return new object[] { Title, OriginalTitle, SubTitle, Description, Language, Tonality, m_genreId, DebutPlace, DebutDateOrYear.Date, DebutDateOrYear.IsYearOnly };
        }

        protected override int Key
        {
            get { return WorkId; }
            set { WorkId = value; }
        }

        public int WorkId { get; private set; }

        [Required]
        public string Title
        {
            get { return m_title; }
            set { Set(ref m_title, value, "Title"); }
        }

        public string OriginalTitle
        {
            get { return m_originalTitle; }
            set { Set(ref m_originalTitle, value, "OriginalTitle"); }
        }

        public string SubTitle
        {
            get { return m_subTitle; }
            set { Set(ref m_subTitle, value, "SubTitle"); }
        }

        public string Description
        {
            get { return m_description; }
            set { Set(ref m_description, value, "Description"); }
        }

        /// <summary>The name of the work's language (one of Languages.LanguageNames).</summary>
        public string Language
        {
            get { return m_language; }
            set { Set(ref m_language, value, "Language"); }
        }

        public string Tonality
        {
            get { return m_tonality; }
            set { Set(ref m_tonality, value, "Tonality"); }
        }

        /// <summary>The genre: a type of the table Typ.</summary>
        public ts_DataTyp Genre
        {
            // Resolved by primary key in the cached genre list on each read; the setter stores
            // only TypID, and null clears it.
            get { return m_genreId == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataTyp>(ts_BasicData.Genre, m_genreId.Value); }
            set { Set(ref m_genreId, value == null ? (int?)null : value.TypID, "Genre"); }
        }

        public string DebutPlace
        {
            get { return m_debutPlace; }
            set { Set(ref m_debutPlace, value, "DebutPlace"); }
        }

        /// <summary>The date of the first performance, or only its year.</summary>
        public DateOrYear DebutDateOrYear
        {
            get { return m_debutDateOrYear; }
        }

        /// <summary>The composers, librettists and other creators of the work.</summary>
        public ts_DataWorkCreator_C Creators
        {
            // An unsaved work passes -1 in place of WorkId 0, together with the work itself.
            get { return m_creators ?? (m_creators = new ts_DataWorkCreator_C(Connection, WorkId == 0 ? -1 : WorkId, this)); }
        }

        /// <summary>The versions of the work; a list set here takes the place of the loaded one.</summary>
        public WorkVersionList Versions
        {
            // An unsaved work starts with an empty list and runs no query; a stored one loads its
            // versions through a WorkVersionFilter on WorkId.
            get { return m_versions ?? (m_versions = new WorkVersionList(this, WorkId == 0 ? Enumerable.Empty<ts_DataWorkVersion>() : new ts_DataWorkVersion_C(Connection, new WorkVersionFilter { WorkId = WorkId }))); }
            // Setting null makes the next read load the versions again.
            set { m_versions = value; }
        }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>Deletes the work with its versions, their note resources and its creators.</summary>
        public override bool Delete()
        {
            // Note resources are found through the versions, so they must be deleted before the
            // versions are, and the creators must go before the work row itself.
            Connection.ExecuteNonQuery("DELETE FROM NoteResource WHERE WorkVersionId IN (SELECT v.WorkVersionId FROM WorkVersion v WHERE v.WorkId = @p0)", WorkId);
            Connection.ExecuteNonQuery("DELETE FROM WorkVersion WHERE WorkId = @p0", WorkId);
            Connection.ExecuteNonQuery("DELETE FROM WorkCreator WHERE WorkId = @p0", WorkId);
            // The work row is removed last and its result is returned, but the deletes above have
            // already run whatever it returns.
            return base.Delete();
        }
    }
}
