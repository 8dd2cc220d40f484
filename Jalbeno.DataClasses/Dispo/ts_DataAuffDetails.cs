using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table AuffDetails: the sale and publishing details of an activity.</summary>
    public class ts_DataAuffDetails : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AuffNr, t.IsBookable, t.IsPublished, t.PublicChangeNote, t.ExterneSpielplanID, t.PublishVK, t.PublishWeb, t.StartVK, t.StartWeb, t.VKStatusID, t.LastModified, t.UserModified FROM AuffDetails t";

        internal ts_DataAuffDetails(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AuffNr = Field<int>(record, 0);
            IsBookable = Field<bool>(record, 1);
            IsPublished = Field<bool>(record, 2);
            PublicChangeNote = Field<string>(record, 3);
            ExterneSpielplanID = Field<int?>(record, 4);
            PublishVK = Field<bool>(record, 5);
            PublishWeb = Field<bool>(record, 6);
            StartVK = Field<DateTime?>(record, 7);
            StartWeb = Field<DateTime?>(record, 8);
            VKStatusID = Field<int?>(record, 9);
        }

        public override int Value
        {
            get { return AuffNr; }
        }

        internal int AuffNr { get; private set; }

        public bool IsBookable { get; private set; }

        public bool IsPublished { get; private set; }

        public string PublicChangeNote { get; private set; }

        /// <summary>The number of the activity in an external schedule.</summary>
        public int? ExterneSpielplanID { get; private set; }

        internal bool PublishVK { get; private set; }

        internal bool PublishWeb { get; private set; }

        internal DateTime? StartVK { get; private set; }

        public DateTime? StartWeb { get; private set; }

        public int? VKStatusID { get; private set; }

        /// <summary>The sale state.</summary>
        public ts_DataVKStatus VKStatus
        {
            get { return VKStatusID == null ? null : new ts_DataVKStatus_C(Connection, false).FirstOrDefault(s => s.VkStatusNr == VKStatusID.Value); }
        }
    }
}
