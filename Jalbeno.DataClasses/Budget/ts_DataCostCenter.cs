using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>
    /// One row of the table CostCenter: a cost center (its number and description) below its parent cost
    /// center; the groups that own it (table CostCenterOwnerGroup) may order and keep cash funds on it.
    /// </summary>
    public partial class ts_DataCostCenter : ts_DataClass, IFormattable
    {
        internal const string SelectSql = "SELECT t.CostCenterId, t.Number, t.Description, t.ParentId, t.LastModified, t.UserModified FROM CostCenter t";

        private List<ts_DataGroup> m_ownerGroups;

        internal ts_DataCostCenter(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostCenterId = Field<int>(record, 0);
            Number = Field<string>(record, 1);
            Description = Field<string>(record, 2);
            ParentId = Field<int?>(record, 3);
        }

        public override int Value
        {
            get { return CostCenterId; }
        }

        public int CostCenterId { get; private set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public int? ParentId { get; private set; }

        /// <summary>The groups owning the cost center.</summary>
        public IList<ts_DataGroup> OwnerGroups
        {
            get
            {
                return m_ownerGroups ?? (m_ownerGroups = Connection.Load(ts_DataGroup.SelectSql + " WHERE t.GruppeID IN (SELECT o.GruppeID FROM CostCenterOwnerGroup o WHERE o.CostCenterId = @p0)",
                    record => new ts_DataGroup(Connection, record), CostCenterId));
            }
        }

        /// <summary>The cost center itself and all cost centers below it (of the basic data).</summary>
        public IList<ts_DataCostCenter> ChildAndSelfCostCenter
        {
            get
            {
                ILookup<int?, ts_DataCostCenter> children = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).ToLookup(c => c.ParentId);
                List<ts_DataCostCenter> result = new List<ts_DataCostCenter> { this };
                for (int i = 0; i < result.Count; i++)
                {
                    result.AddRange(children[result[i].CostCenterId].Where(c => !result.Contains(c)));
                }
                return result;
            }
        }

        public override string ToString()
        {
            return ToString(null, null);
        }

        /// <summary>"N" gives the number, "D" the description, any other format both ("number description").</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case "N":
                    return Number;
                case "D":
                    return Description;
                default:
                    return (Number + " " + Description).Trim();
            }
        }
    }
}
