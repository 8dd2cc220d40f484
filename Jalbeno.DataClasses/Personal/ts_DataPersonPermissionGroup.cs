/*
 * Maps one release of a person's data to a group, read and written by column name through the base
 * record. The group is kept only as a plain number and is looked up in the cached group list
 * whenever ModulGroup is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersonalGruppe: a group the data of a contact is released to, and whether its members also see the secret entries.</summary>
    public class ts_DataPersonPermissionGroup : ts_DataRecord
    {
        /// <summary>
        /// The key PersonalGruppeID is not listed here; it goes to Select as its own argument.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "GruppeID", "HasAccessToSecretContactData" };
        internal static readonly string SelectSql = Select("PersonalGruppe", "PersonalGruppeID", s_columns);

        internal ts_DataPersonPermissionGroup(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersonPermissionGroup(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersonalGruppe"; } }

        protected override string KeyColumn { get { return "PersonalGruppeID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        internal int GruppeID
        {
            get { return Get<int>("GruppeID"); }
            set { Set("GruppeID", value); }
        }

        public bool HasAccessToSecretContactData
        {
            get { return Get<bool>("HasAccessToSecretContactData"); }
            set { Set("HasAccessToSecretContactData", value); }
        }

        /// <summary>The group (from the cached groups).</summary>
        public ts_DataGroup ModulGroup
        {
            // The group is looked up on every read; the result is null when no cached group has
            // the stored number.
            get { return ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == GruppeID); }
            // GruppeID cannot be null, so clearing it stores 0, and the getter then finds no group
            // unless one is numbered 0.
            set { GruppeID = value == null ? 0 : value.GruppeID; }
        }
    }
}
