using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table Work: a musical work with its creators and versions (editions), which load
    /// on first use. Changes of the properties mark the work dirty until it is saved.
    /// </summary>
    public class ts_DataWork : ts_DataClass, INotifyPropertyChanged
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
        private readonly DateOrYear m_debutDateOrYear = new DateOrYear();
        private ts_DataWorkCreator_C m_creators;
        private WorkVersionList m_versions;

        public event PropertyChangedEventHandler PropertyChanged;

        internal ts_DataWork(TsDBA connection) : base(connection)
        {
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
            m_debutDateOrYear.PropertyChanged += (sender, e) => Changed("DebutDateOrYear");
        }

        public override int Value
        {
            get { return WorkId; }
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
            get { return m_creators ?? (m_creators = new ts_DataWorkCreator_C(Connection, WorkId == 0 ? -1 : WorkId, this)); }
        }

        /// <summary>The versions of the work; a list set here takes the place of the loaded one.</summary>
        public WorkVersionList Versions
        {
            get { return m_versions ?? (m_versions = new WorkVersionList(this, WorkId == 0 ? Enumerable.Empty<ts_DataWorkVersion>() : new ts_DataWorkVersion_C(Connection, new WorkVersionFilter { WorkId = WorkId }))); }
            set { m_versions = value; }
        }

        public bool IsDirty { get; private set; }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>Inserts a new row or updates the existing one; false with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                Touch();
                object[] values = { Title, OriginalTitle, SubTitle, Description, Language, Tonality, m_genreId, DebutPlace, DebutDateOrYear.Date, DebutDateOrYear.IsYearOnly, LastModified, UserModified.UserName, WorkId };
                if (WorkId == 0)
                {
                    WorkId = Connection.Insert("Work", "WorkId", new[] { "Title", "OriginalTitle", "SubTitle", "Description", "Language", "Tonality", "GenreId", "DebutPlace", "DebutDate", "DebutYearOnly", "LastModified", "UserModified" }, values.Take(12).ToArray());
                }
                else
                {
                    Connection.ExecuteNonQuery("UPDATE Work SET Title = @p0, OriginalTitle = @p1, SubTitle = @p2, Description = @p3, Language = @p4, Tonality = @p5, GenreId = @p6, DebutPlace = @p7, DebutDate = @p8, DebutYearOnly = @p9, LastModified = @p10, UserModified = @p11 WHERE WorkId = @p12", values);
                }
                IsDirty = false;
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Deletes the work with its versions, their note resources and its creators.</summary>
        public bool Delete()
        {
            Connection.ExecuteNonQuery("DELETE FROM NoteResource WHERE WorkVersionId IN (SELECT v.WorkVersionId FROM WorkVersion v WHERE v.WorkId = @p0)", WorkId);
            Connection.ExecuteNonQuery("DELETE FROM WorkVersion WHERE WorkId = @p0", WorkId);
            Connection.ExecuteNonQuery("DELETE FROM WorkCreator WHERE WorkId = @p0", WorkId);
            return Connection.ExecuteNonQuery("DELETE FROM Work WHERE WorkId = @p0", WorkId) > 0;
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            if (!Equals(field, value))
            {
                field = value;
                Changed(propertyName);
            }
        }

        private void Changed(string propertyName)
        {
            IsDirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
