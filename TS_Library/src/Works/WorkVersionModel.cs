/*
 * Wraps a ts_DataWorkVersion and exposes its fields, and some fields of its Work, as flat
 * properties. Each property reads or writes the wrapped object directly, with no copy, validation
 * or change tracking. Any change made through the model is therefore visible to every other holder
 * of that work version.
 */
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Library.Works
{
    public class WorkVersionModel
    {
        private readonly ts_DataWorkVersion m_workVersion;
        /// <summary>
        /// The given object is stored as is; no property makes its own copy.
        /// </summary>
        public WorkVersionModel(ts_DataWorkVersion workVersion)
        {
            m_workVersion = workVersion;
        }

        /// <summary>
        /// Returns the wrapped instance itself, not a copy.
        /// </summary>
        public ts_DataWorkVersion WorkVersion
        {
            get { return m_workVersion; }
        }
              
        /// <summary>
        /// Each property from here through Note reads and writes the member of the same name on the
        /// work version.
        /// </summary>
        public int WorkId
        {
            get { return m_workVersion.WorkId; }
            set { m_workVersion.WorkId = value; }
        }
        public string Version
        {
            get { return m_workVersion.Version; }
            set { m_workVersion.Version = value; }
        }
        public ts_DataPersonal Publisher
        {
            get { return m_workVersion.Publisher; }
            set { m_workVersion.Publisher = value; }
        }
        public string CatalogNumber
        {
            get { return m_workVersion.CatalogNumber; }
            set { m_workVersion.CatalogNumber = value; }
        }
        public string LanguageCodes
        {
            get { return m_workVersion.LanguageCodes; }
            set { m_workVersion.LanguageCodes = value; }
        }
        public string OpusNumber
        {
            get { return m_workVersion.OpusNumber; }
            set { m_workVersion.OpusNumber = value; }
        }
        public string ISMN
        {
            get { return m_workVersion.ISMN; }
            set { m_workVersion.ISMN = value; }
        }
        public string SetNumber
        {
            get { return m_workVersion.SetNumber; }
            set { m_workVersion.SetNumber = value; }
        }       
        public string OrderNumber
        {
            get { return m_workVersion.OrderNumber; }
            set { m_workVersion.OrderNumber = value; }
        }
        public string PurchaseNote
        {
            get { return m_workVersion.PurchaseNote; }
            set { m_workVersion.PurchaseNote = value; }
        }
        public string Note
        {
            get { return m_workVersion.Note; }
            set { m_workVersion.Note = value; }
        }

        /// <summary>
        /// The Work properties go one step further, through m_workVersion.Work, so they read and
        /// write fields of the Work object the version refers to.
        /// </summary>
        public string WorkTitle
        {
            get { return m_workVersion.Work.Title; }
            set { m_workVersion.Work.Title = value; }
        }
        public string WorkOriginalTitle
        {
            get { return m_workVersion.Work.OriginalTitle; }
            set { m_workVersion.Work.OriginalTitle = value; }
        }
        public string WorkSubTitle
        {
            get { return m_workVersion.Work.SubTitle; }
            set { m_workVersion.Work.SubTitle = value; }
        }

        public string WorkTonality
        {
            get { return m_workVersion.Work.Tonality; }
            set { m_workVersion.Work.Tonality = value; }
        }
        public ts_DataTyp WorkGenre
        {
            get { return m_workVersion.Work.Genre; }
            set { m_workVersion.Work.Genre = value; }
        }

        /// <summary>
        /// Read-only. The value is built by JoinToString with ", " as separator over each creator's
        /// Person.Nachname. It is recomputed on every read, so it follows any change to the
        /// creators list.
        /// </summary>
        public string WorkAuthor
        {
            get
            {
                return m_workVersion.Work.Creators.JoinToString(", ", c => c.Person.Nachname);
            }
        }
    }
}
