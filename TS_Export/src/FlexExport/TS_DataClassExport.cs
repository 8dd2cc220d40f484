/*
 * Collects export tables and relations into a DataSet and hands it to an ITS_ExportTyp, which
 * writes the file. Callers add TS_Export_Table and ts_relation objects, then call
 * MakeExportDataSet to build the DataSet from them, then call WriteExportFile. WriteExportFile
 * computes the target path from ExportFolder, ExportName and the export type's file extension. A
 * DataSet can also be passed to a constructor or set through DS; WriteExportFile writes whichever
 * DataSet is held at that moment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common.Logging;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.Export.Properties;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.FlexExport
{
    public class TS_DataClassExport
    {
        private readonly ITS_ExportTyp m_exportClass;
        private string exportFolder = string.Empty;
        private string exportName = string.Empty;
        private readonly List<TS_Export_Table> m_table;
        private readonly List<ts_relation> m_relation;
        private DataSet ds;
        private readonly ILog m_log;

        private TS_DataClassExport()
        {
            m_log = Dependency.Resolve<ILog>();
        }

        /// <summary>
        /// This constructor leaves the table list unset, so the export works only on the given
        /// DataSet.
        /// </summary>
        public TS_DataClassExport(ITS_ExportTyp exportTyp, DataSet data)
            : this()
        {
            m_exportClass = exportTyp;
            ds = data;
            m_relation = new List<ts_relation>();
        }

        public TS_DataClassExport(ITS_ExportTyp exportTyp)
            : this()
        {
            m_table = new List<TS_Export_Table>();
            m_exportClass = exportTyp;
            m_relation = new List<ts_relation>();
        }

        public TS_DataClassExport(ITS_ExportTyp exportTyp, string exportname)
            : this()
        {
            m_table = new List<TS_Export_Table>();
            m_exportClass = exportTyp;
            m_relation = new List<ts_relation>();
            // The path is split into name and folder: exp\list.csv gives list and exp. The
            // extension is dropped, and ExportPath appends the export type's extension instead.
            ExportName = Path.GetFileNameWithoutExtension(exportname);
            ExportFolder = Path.GetDirectoryName(exportname);
        }

        public void Add_Export_Tabel(TS_Export_Table Tab)
        {
            m_table.Add(Tab);
        }

        public void Add_Relation(ts_relation rel)
        {
            m_relation.Add(rel);
        }

        public DataSet DS
        {
            get { return ds; }
            set { ds = value; }
        }

        public void MakeExportDataSet()
        {
            // Processes pending window messages so the UI can repaint before the build.
            Application.DoEvents();
            
            // Each call replaces the previous DataSet, including one passed to a constructor or
            // set through DS.
            ds = new DataSet();
            ds.Tables.Clear();

            foreach (var expTable in m_table)
            {
                ds.Tables.Add(expTable.MakeTable());
            }
            // Relations are created after all tables are added, because they look up tables and
            // columns by name.
            CreateRelations();
        }

        private void CreateRelations()
        {
            DataColumn table1Column;
            DataColumn table2Column;
            var relbez = string.Empty;

            foreach (var expRelation in m_relation)
            {
                // Tab1's column becomes the parent and Tab2's column the child. A missing column
                // name gives null, and that relation is skipped without a log entry.
                table1Column = ds.Tables[expRelation.Tab1].Columns[expRelation.Col1];
                table2Column = ds.Tables[expRelation.Tab2].Columns[expRelation.Col2];
                relbez = expRelation.Tab1 + "_" + expRelation.Tab2;
                if (table1Column != null && table2Column != null)
                {
                    try
                    {
                        // Adding the relation also creates a unique constraint on the parent
                        // column and a foreign key on the child column. Duplicate parent values,
                        // child values without a parent, mismatched column types or a repeated
                        // relation name fail here and are only logged.
                        ds.Relations.Add(new DataRelation(relbez, table1Column, table2Column));
                    }
                    catch (Exception ex)
                    {
                        m_log.Error(m => m(string.Format(Resources.DataClassExport_CreateRelationsFailed, relbez)), ex);
                    }
                }
            }
        }

        public string ExportName
        {
            get { return exportName; }
            set { exportName = value; }
        }

        public string ExportFolder
        {
            get { return exportFolder; }
            set { exportFolder = value; }
        }

        private string ExportPath
        {
            get
            {
                string path = ExportFolder;
                if (string.IsNullOrEmpty(path))
                // verwende Temp falls kein Verzeichnis angegeben ist.
                {
                    path = "%TEMP%";
                }
                // ersetze Umgebungsvariablen im Verzeichnispfad.
                var ERegex = new Regex("%(?<variable>[\\w]+)%", RegexOptions.IgnoreCase);
                // Each %NAME% made of word characters is replaced by that environment variable, so
                // an empty folder resolves to the TEMP directory. Unknown variables stay as
                // written.
                path = ERegex.Replace(path, m =>
                                                {
                                                    var variable = m.Groups["variable"].Value;
                                                    string replacement = Environment.GetEnvironmentVariable(variable);
                                                    // wenn keine Umgebungsvariable existiert wird der Originalstring beibehalten
                                                    return replacement ?? "%" + variable + "%";
                                                });
                // A name without an extension gets the export type's one, so list with an xml
                // export becomes list.xml. A name that already has any extension is kept as it is.
                string filename = Path.GetExtension(ExportName).Length == 0
                                      ? ExportName + "." + m_exportClass.FileExtention
                                      : ExportName;
                // The path is recomputed on each access, so changes to ExportFolder or ExportName
                // take effect on the next write.
                return Path.Combine(path, filename);
            }
        }

        [CanBeNull]
        public List<string> WriteExportFile()
        {
            // Null means nothing was written. Otherwise the export type's result list is returned.
            if (m_exportClass == null) return null;
            if (string.IsNullOrEmpty(ExportPath)) return null;
            // The target folder is created if it is missing, before the export type writes the
            // file.
            ts_FileTools.EnsureDirectoryExists(Path.GetDirectoryName(ExportPath));
            return m_exportClass.WriteExportFile(ds, ExportPath);
        }
    }
}
