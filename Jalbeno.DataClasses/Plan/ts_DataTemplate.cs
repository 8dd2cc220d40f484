using System.Data;
using System.IO;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>One row of the table Vorlagen: a document template, a file under the template folder (ts_evt.VorlagenPfad).</summary>
    public class ts_DataTemplate : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VorlagenId, t.Name, t.SubPath, t.LastModified, t.UserModified FROM Vorlagen t";

        internal ts_DataTemplate(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VorlagenId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            SubPath = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return VorlagenId; }
        }

        public int VorlagenId { get; private set; }

        public string Name { get; private set; }

        /// <summary>The path of the file, relative to the template folder.</summary>
        public string SubPath { get; private set; }

        /// <summary>The full path of the template's file; throws tsDataVorlagenException when there is no such file.</summary>
        public string GetDokPath()
        {
            string path = Path.Combine(ts_evt.VorlagenPfad, SubPath);
            if (!File.Exists(path))
            {
                throw new tsDataVorlagenException("The template file " + path + " does not exist.");
            }
            return path;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
