using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table AB: a work area of a department (DienstplanArten) with the salary level its staff has by default;
    /// its contracts are grouped under it in the duty roster, in the order of Sort, with their work group.
    /// </summary>
    public partial class ts_DataArbeitsbereich : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ABId, t.Name, t.DienstplanArtenId, t.DefaultSalaryLevelId, t.ShortName, t.ABGruppeID, t.Sort, t.PageBreakBefore, t.BlockNo, t.LastModified, t.UserModified FROM AB t";

        private readonly int m_dienstplanArtenId;
        private readonly int? m_defaultSalaryLevelId;

        internal ts_DataArbeitsbereich(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ArbeitsbereichId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            m_dienstplanArtenId = Field<int>(record, 2);
            m_defaultSalaryLevelId = Field<int?>(record, 3);
            ShortName = Field<string>(record, 4);
            ABGruppeID = Field<int?>(record, 5);
            Sort = Field<int>(record, 6);
            PageBreakBefore = Field<bool>(record, 7);
            BlockNo = Field<int>(record, 8);
        }

        public override int Value
        {
            get { return ArbeitsbereichId; }
        }

        public int ArbeitsbereichId { get; private set; }

        public string Name { get; private set; }

        public string Bezeichnung
        {
            get { return Name; }
        }

        public string ShortName { get; private set; }

        public int DienstplanArtenID
        {
            get { return m_dienstplanArtenId; }
        }

        public int? ABGruppeID { get; private set; }

        /// <summary>The order in the roster; -1 for all areas turns the grouping off.</summary>
        public int Sort { get; private set; }

        public bool PageBreakBefore { get; private set; }

        /// <summary>The block of work areas printed together in the daily roster.</summary>
        public int BlockNo { get; private set; }

        /// <summary>The department of the work area (the cached instance).</summary>
        public ts_DataDienstplanArten DienstplanArten
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, m_dienstplanArtenId); }
        }

        /// <summary>The salary level new contracts of the work area get; null when there is none.</summary>
        public ts_DataSalaryLevel DefaultSalaryLevel
        {
            get { return m_defaultSalaryLevelId == null ? null : ts_DataSalaryLevel_C.GetSalaryLevel(Connection, m_defaultSalaryLevelId.Value); }
        }

        public ts_DataABGruppe ABGruppe
        {
            get { return ABGruppeID == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataABGruppe>(ts_BasicData.ABGruppe, ABGruppeID.Value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
