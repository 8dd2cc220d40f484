/*
 * Builds an in-memory DataTable from an array of data objects, a list of export column definitions
 * and, optionally, a set of additional attribute types. MakeTable first adds one column per
 * ExportItem, then one column per attribute type. It then fills one row per data object: each
 * ExportItem supplies its cell text, and each attribute cell comes from the record whose type id
 * and PersNr match the attribute and the object's Value. The zmWert flag decides whether
 * non-Boolean attribute columns hold typed values or only a Boolean presence marker. The
 * ExportFields setter renames duplicate column names before storing the array.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.Export.FlexExport;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Export.FlexExport
{
    public class TS_Export_Table
    {

        ts_DataClass[] m_exportDataClass;
        ts_DataPersZusatzTyp[] m_ZusatzmerkmalTyp;
        ExportItem[] m_exportFields;
        string m_exportName = string.Empty;

        /// <summary>
        /// When true, non-Boolean attribute columns get their own .NET type and hold values; when
        /// false, every attribute column is Boolean. Only the five-argument constructor sets it.
        /// </summary>
        bool m_zmWert;
        /// <summary>
        /// Separator placed between a duplicated column name and its counter in checkDouble.
        /// </summary>
        readonly string m_sFNUM = "_";

        /// <summary>
        /// Dynamische Datentabelle
        /// </summary>
        /// <param name="_DataClass"></param>
        /// <param name="zusatzmerkmalTyp"></param>
        /// <param name="zmWert"></param>
        /// <param name="_exportFields"></param>
        /// <param name="_exportName"></param>
        public TS_Export_Table(ts_DataClass[] _DataClass, ts_DataPersZusatzTyp[] zusatzmerkmalTyp, bool zmWert, ExportItem[] _exportFields, string _exportName)
        {
            m_exportDataClass = _DataClass;
            m_exportFields = _exportFields;
            m_exportName = _exportName;
            m_ZusatzmerkmalTyp = zusatzmerkmalTyp;
            m_zmWert = zmWert;
        }

        /// <summary>
        /// Leaves the attribute types null, so MakeTable adds only the export field columns.
        /// </summary>
        public TS_Export_Table(ts_DataClass[] _DataClass, ExportItem[] _exportFields, string _exportName)
        {
            m_exportDataClass = _DataClass;
            m_exportFields = _exportFields;
            m_exportName = _exportName;
        }

        /// <summary>
        ///  Datentabelle erstellen
        /// </summary>
        public System.Data.DataTable MakeTable()
        {
            System.Data.DataTable dtbl = new System.Data.DataTable(m_exportName);

            foreach (ExportItem exportField in m_exportFields)
            {
                // Only an exact Int32 type gives a numeric column with default 0; every other type
                // becomes a string column defaulting to empty.
                if (exportField.Type == typeof(Int32))
                {
                    DataColumn dc=dtbl.Columns.Add(exportField.FullColumnName, typeof(Int32));
                    dc.DefaultValue = 0;
                }
                else
                {
                    DataColumn dc = dtbl.Columns.Add(exportField.FullColumnName, typeof(String));
                    dc.DefaultValue = "";
                }
            }

           
            string strtmp;

            //Spalten für jeden Zusatzvariablen hinzufügen:
            ts_DataPersZusatz_C PersZusatz = null;

            if (m_ZusatzmerkmalTyp != null)
            {
                for(int i = 0; i<m_ZusatzmerkmalTyp.Length;i++)
                {
                    // Boolean attribute types always get a Boolean column, even when typed values
                    // are requested.
                    if (m_zmWert && m_ZusatzmerkmalTyp[i].Typ != ts_DataPersZusatzTyp.ZusatzdatenTyp.Boolean)
                    {
                        dtbl.Columns.Add(m_ZusatzmerkmalTyp[i].Bez, m_ZusatzmerkmalTyp[i].NetType);
                    }
                    else {  
                        dtbl.Columns.Add(m_ZusatzmerkmalTyp[i].Bez, typeof(Boolean));
                    }
                }
                // Created once, after all columns exist, and then searched with FirstOrDefault for
                // every row and attribute type.
                PersZusatz = new ts_DataPersZusatz_C(ts_evt.aktConnection, m_ZusatzmerkmalTyp);
            }

            foreach (ts_DataClass tsDC in m_exportDataClass)
            {
                DataRow dr = dtbl.NewRow();
                // Each value is stored under FullColumnName, the same key used to create the
                // column above.
                foreach (ExportItem exportField in m_exportFields)
                {
                    {
                       strtmp=exportField.GetFieldData( tsDC);
                       dr[exportField.FullColumnName] = strtmp.Length > 0 ? strtmp : string.Empty;
                    }

                }
                if (m_ZusatzmerkmalTyp != null)
                    for (int i = 0; i < m_ZusatzmerkmalTyp.Length; i++)
                    {
                       // If several records match, the first one found is used.
                       ts_DataPersZusatz persZ = PersZusatz.FirstOrDefault(pz => (pz.PersZDTypID == m_ZusatzmerkmalTyp[i].Value && pz.PersNr == tsDC.Value));
                      
                       if (persZ != null)
                       {
                           // Date and Integer values are written only when not null, and continue
                           // moves on to the next attribute. String values are written only when
                           // not empty. Otherwise the cell stays DBNull, since these columns have
                           // no default.
                           if (m_zmWert && m_ZusatzmerkmalTyp[i].Typ != ts_DataPersZusatzTyp.ZusatzdatenTyp.Boolean)
                           {
                               if (m_ZusatzmerkmalTyp[i].Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Date)
                               { if (persZ.ValueDateTime != null) { dr[m_ZusatzmerkmalTyp[i].Bez] = persZ.ValueDateTime; continue; } }
                               if (m_ZusatzmerkmalTyp[i].Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Integer)
                               { if (persZ.ValueInt != null) { dr[m_ZusatzmerkmalTyp[i].Bez] = persZ.ValueInt; continue; } }
                               if (m_ZusatzmerkmalTyp[i].Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.String)
                               { if (persZ.ValueString != string.Empty) dr[m_ZusatzmerkmalTyp[i].Bez] = persZ.ValueString; }
                           }
                           else
                           {
                               // Reached for Boolean types or when zmWert is false: the record's
                               // presence alone marks the cell true.
                               dr[m_ZusatzmerkmalTyp[i].Bez] = true;
                           }
                       }
                       else
                       {
                           // Only Boolean types get an explicit false. When zmWert is false, a
                           // non-Boolean type's Boolean column stays DBNull.
                           if (m_ZusatzmerkmalTyp[i].Typ == ts_DataPersZusatzTyp.ZusatzdatenTyp.Boolean) dr[m_ZusatzmerkmalTyp[i].Bez] = false;
                       }
                    }

                dtbl.Rows.Add(dr);
            }
            return dtbl;
        }

        // get + set


        /// <summary>
        /// Setzt die Spaltenüberschriften
        /// </summary>
        public ExportItem[] setExportFields { set { m_exportFields = value; } }

        public ts_DataClass[] ExportDataClass
        {
            get { return m_exportDataClass; }
            set { m_exportDataClass = value; }
        }

        public ExportItem[] ExportFields
        {
            get { return m_exportFields; }
            // Unlike setExportFields and the constructors, this setter passes the array through
            // checkDouble first.
            set { m_exportFields = checkDouble(value); }
        }

        /// <summary>
        /// Renames matches in place and returns the same array. Example with three items named
        /// "Name": for i=0, j=1 becomes "Name_2" and j=2 becomes "Name_3", while the first item
        /// keeps "Name".
        /// </summary>
        private ExportItem[] checkDouble(ExportItem[] s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                int ix = 1;
                for (int j = 0; j < s.Length; j++)
                {
                    if (i != j && s[i].Spaltenname == s[j].Spaltenname)
                    {
                        ix++;
                        s[j].Spaltenname = s[j].Spaltenname + m_sFNUM + ix;
                    }

                }
            }
            return s;
        }
    }

    /// <summary>
    /// Mutable struct holding two table names and two column names, with no logic of its own.
    /// </summary>
    public struct ts_relation
    {
        public string Tab1 { get; set; }
        public string Tab2 { get; set; }
        public string Col1 { get; set; }
        public string Col2 { get; set; }

    }
}
