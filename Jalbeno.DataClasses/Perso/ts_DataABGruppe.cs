using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ABGruppe: a work group (qualification) that tasks and work areas belong to.</summary>
    public partial class ts_DataABGruppe : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ABGruppeID, t.Name, t.ShortName, t.GroupPos, t.Module, t.LastModified, t.UserModified FROM ABGruppe t";

        internal ts_DataABGruppe(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataABGruppe(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ABGruppeID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ShortName = Field<string>(record, 2);
            GroupPos = Field<int>(record, 3);
            Module = Field<ts_Module>(record, 4);
        }

        public override int Value
        {
            get { return ABGruppeID; }
        }

        public int ABGruppeID { get; internal set; }

        public string Name { get; internal set; }

        public int ABGruppeId
        {
            get { return ABGruppeID; }
        }

        /// <summary>The order of the group (its position).</summary>
        public int Sort
        {
            get { return GroupPos; }
        }

        public string ShortName { get; internal set; }

        /// <summary>Groups with one position are printed in one line.</summary>
        public int GroupPos { get; internal set; }

        /// <summary>The modules (flags) the group's tasks are planned in; None for all.</summary>
        public ts_Module Module { get; internal set; }

        /// <summary>The work areas of the group.</summary>
        public IList<ts_DataArbeitsbereich> Arbeitsbereiche
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataArbeitsbereich_C>(ts_BasicData.Arbeitsbereich).Where(a => a.ABGruppeID == ABGruppeID).ToList(); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
