using System;
using System.Data;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>One row of the table ModuleGroup: a group of a program module that owns data (roles, activities); Publish marks groups whose data is published.</summary>
    public partial class ts_DataGroup : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.GruppeID, t.Name, t.Modul, t.Publish, t.Aktiv, t.LastModified, t.UserModified FROM ModuleGroup t";

        internal ts_DataGroup(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            GruppeID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Modul = Field<ts_Module>(record, 2);
            Publish = Field<bool>(record, 3);
            Aktiv = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return GruppeID; }
        }

        public int GruppeID { get; private set; }

        public string Name { get; private set; }

        /// <summary>The name of the group, by which the group lists of parts 023 and 030 show it.</summary>
        public string GruppeBez
        {
            get { return Name; }
        }

        public ts_Module Modul { get; private set; }

        public bool Publish { get; private set; }

        internal bool Aktiv { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
