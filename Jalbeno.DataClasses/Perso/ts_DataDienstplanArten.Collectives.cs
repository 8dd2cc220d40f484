using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanArten
    {
        private List<ts_DataDepartmentCollective> m_collectives;
        private bool? m_showEmptyPermanentPosts;
        private bool? m_showProductionColor;

        /// <summary>The module of the department's group.</summary>
        public ts_Module Module
        {
            get { return Gruppe == null ? ts_Module.Null : Gruppe.Modul; }
        }

        /// <summary>The collectives of the department (loaded on first use).</summary>
        public IList<ts_DataDepartmentCollective> DepartmentCollectives
        {
            get
            {
                return m_collectives ?? (m_collectives = Connection.Load(ts_DataDepartmentCollective.SelectSql + " WHERE t.DienstplanArtenID = @p0",
                    record => new ts_DataDepartmentCollective(Connection, record), DienstplanArtenID));
            }
        }

        /// <summary>Whether the cast plans show a line for each permanent post without a person (DienstplanArten.ShowEmptyPermanentPosts).</summary>
        public bool ShowEmptyPermanentPosts
        {
            get { return (m_showEmptyPermanentPosts ?? (m_showEmptyPermanentPosts = ReadFlag("ShowEmptyPermanentPosts"))).Value; }
        }

        /// <summary>Whether activities are drawn in their production's colour (DienstplanArten.ShowProductionColor).</summary>
        public bool ShowProductionColor
        {
            get { return (m_showProductionColor ?? (m_showProductionColor = ReadFlag("ShowProductionColor"))).Value; }
        }

        private bool ReadFlag(string column)
        {
            object value = Connection.ExecuteScalar("SELECT " + column + " FROM DienstplanArten WHERE DienstplanArtenID = @p0", DienstplanArtenID);
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }
    }
}
