using System.Data;
using System.Drawing;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table RepArt: how a person masters a role of the repertoire (e.g. first or second cast), a qualification of the staff.</summary>
    public class ts_DataRepArt : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RepArtID, t.Name, t.Kuerzel, t.BackColor, t.ShowInModul, t.LastModified, t.UserModified FROM RepArt t";

        internal ts_DataRepArt(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            RepArtID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Kuerzel = Field<string>(record, 2);
            int backColor = Field<int>(record, 3);
            BackColor = backColor == 0 ? Color.Empty : Color.FromArgb(backColor);
            ShowInModul = Field<ts_Module>(record, 4);
        }

        public override int Value
        {
            get { return RepArtID; }
        }

        public int RepArtID { get; private set; }

        public string Name { get; private set; }

        /// <summary>The short name shown in the roster.</summary>
        public string Kuerzel { get; private set; }

        public Color BackColor { get; private set; }

        /// <summary>The modules that offer the qualification.</summary>
        public ts_Module ShowInModul { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
