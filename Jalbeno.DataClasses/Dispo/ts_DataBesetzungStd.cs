/*
 * Maps one row of BesetzungStd to an object. SelectSql lists the columns and the record
 * constructor reads them by index, so the two must change together. Most fields are set only from
 * the row. Pos and StdVst are writable, and the production, owner group and name can be changed
 * through their properties. Related objects (role category, production, owner group) are not
 * stored but looked up in the session caches on each get.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BesetzungStd: a role of a production, in the performance or of the production team (StdVst).</summary>
    [DataClass("Roles")]
    public partial class ts_DataBesetzungStd : ts_DataClass
    {
        /// <summary>
        /// The column order is the contract with the record constructor: index 0 is Rolleid and
        /// index 18 is IsInactive.
        /// </summary>
        internal const string SelectSql = "SELECT t.Rolleid, t.Snr, t.RoleExport, t.Pos, t.Leporello, t.Plakat, t.IsStarRole, t.RolleLtgID, t.StdVst, t.Publish, t.GruppeID, t.ABGruppeID, t.Anzahl, t.CountDownID, t.RolleKurz, t.StartOffset, t.EndOffset, t.Exklusiv, t.IsInactive, t.LastModified, t.UserModified FROM BesetzungStd t";

        internal ts_DataBesetzungStd(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // The indexes follow SelectSql; inserting a column there shifts every later index
            // here.
            Rolleid = Field<int>(record, 0);
            Snr = Field<int>(record, 1);
            RoleExport = Field<string>(record, 2);
            Pos = Field<int>(record, 3);
            Leporello = Field<int>(record, 4);
            Plakat = Field<int>(record, 5);
            IsStarRole = Field<bool>(record, 6);
            RolleLtgID = Field<int>(record, 7);
            StdVst = Field<eInVst>(record, 8);
            Publish = Field<bool>(record, 9);
            GruppeID = Field<int>(record, 10);
            ABGruppeID = Field<int?>(record, 11);
            Anzahl = Field<int>(record, 12);
            CountDownID = Field<int?>(record, 13);
            m_rolleKurz = Field<string>(record, 14);
            StartOffset = Field<float>(record, 15);
            EndOffset = Field<float>(record, 16);
            Exklusiv = Field<bool>(record, 17);
            IsInactive = Field<bool>(record, 18);
        }

        /// <summary>
        /// Readonly, so only the record constructor sets it. A role made without a record has no
        /// short name, and RolleKurz falls back to Rolle.
        /// </summary>
        private readonly string m_rolleKurz;

        /// <summary>The short name of the role (its name when it has none).</summary>
        public string RolleKurz
        {
            // For example, with no short name stored and RoleExport "X", the short name is "X".
            get { return string.IsNullOrEmpty(m_rolleKurz) ? Rolle : m_rolleKurz; }
        }

        public override int Value
        {
            // The role's value is its Rolleid.
            get { return Rolleid; }
        }

        [Berichtsausgabe("Role no.")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataBesetzungStd_Rolleid", ResourceType = typeof(Properties.Resources))]
        public int Rolleid { get; private set; }

        [Berichtsausgabe("Production no.")]
        public int Snr { get; private set; }

        /// <summary>The name of the role as exported.</summary>
        [Berichtsausgabe("Role")]
        public string RoleExport { get; private set; }

        [Berichtsausgabe("Position")]
        public int Pos { get; set; }

        public int Leporello { get; private set; }

        public int Plakat { get; private set; }

        public bool IsStarRole { get; private set; }

        public int RolleLtgID { get; private set; }

        public eInVst StdVst { get; set; }

        public bool Publish { get; private set; }

        /// <summary>The owner group (ts_DataGroup).</summary>
        internal int GruppeID { get; private set; }

        /// <summary>The role category.</summary>
        public ts_DataRolleLeitung RolleLtgD
        {
            // Searches the cached category list on every get; if no category has this RolleLtgID,
            // the result is null.
            get { return ts_evt.BasicCache.GetData_C<ts_DataRolleLeitung_C>(ts_BasicData.RoleCategory).FirstOrDefault(r => r.RollenLtgID == RolleLtgID); }
        }

        public ts_DataRolleLeitung RoleCategory
        {
            // Returns the same object as RolleLtgD.
            get { return RolleLtgD; }
        }

        /// <summary>The production (the one object of the session cache).</summary>
        public ts_DataStueck Stueck
        {
            get { return ts_evt.DataCache.GetDataByPK<ts_DataStueck_C, ts_DataStueck>(Snr); }
            // Null clears the production to number 0.
            set { Snr = value == null ? 0 : value.SNr; }
        }

        public ts_DataGroup OwnerGroup
        {
            // A linear search of the cached group list; null when no group has this GruppeID.
            get { return ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == GruppeID); }
            // Null sets GruppeID to 0.
            set { GruppeID = value == null ? 0 : value.GruppeID; }
        }

        /// <summary>The name of the role.</summary>
        public string Rolle
        {
            // Reads and writes RoleExport, so a new name is what Save writes to that column.
            get { return RoleExport; }
            set { RoleExport = value; }
        }
    }
}
