/*
 * Writes every table of the DataSet into a newly created Access database at the export path, using
 * a Jet OLE DB connection. The old file is deleted and an empty database is created. For each
 * table, a CREATE TABLE runs first, then one ALTER TABLE per column, then one INSERT per row built
 * from literal values. If any statement for a table fails, the connection is closed and null is
 * returned, and the tables written so far stay in the file. On success the path is returned in a
 * one-element list. A null DataSet yields an empty database and still returns the path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Jalbeno.Export.Properties;
using Jalbeno.Framework;

namespace Jalbeno.Export.FlexExport
{
    public class DataClassMDBExport : DataClassBaseExport
    {
        /// <summary>
        /// Width of every TEXT column. Longer values are cut to this many characters before they
        /// are inserted.
        /// </summary>
        private const int Feldlaenge = 240;
        private readonly ProgressBar m_progressBar;

        public DataClassMDBExport()
        {
            FileExtentions = "mdb";
            DialogFilter = Resources.DataClassMDBExport_FileFilter;
        }

        public override List<string> WriteExportFile(DataSet ds, string exportpath)
        {
            var fi = new FileInfo(exportpath);
            if (fi.Exists)
                fi.Delete();

            AccessTools.CreateEmpty2000Database(exportpath);

            // A new FileInfo is needed because the earlier one caches its state from before the
            // delete. If creating the database produced no file, nothing is exported.
            fi = new FileInfo(exportpath);
            if (!fi.Exists) return null;

            var connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + exportpath;
            var conn = new OleDbConnection(connectionString);

            // Open is outside any try, so a failure to connect propagates to the caller.
            conn.Open(); //connection ist openend
            OleDbCommand cmd;

            if (ds != null)
            {
                var tableEnumerator = ds.Tables.GetEnumerator();
                while (tableEnumerator.MoveNext())
                {
                    var tab = (DataTable)tableEnumerator.Current;
                    var rows = tab.Rows.Count;
                    var columns = tab.Columns.Count;

                    // Matches the increments below: one per added column and one per cell. So 3
                    // rows by 4 columns adds 16.
                    if (m_progressBar != null)
                        m_progressBar.Maximum += columns + rows * columns;

                    // An unnamed table is stored as Table1.
                    var tabname = (tab.TableName != "") ? (tab.TableName) : ("Table1");
                    try
                    {
                        cmd = new OleDbCommand("", conn);
                        // The table is created without columns. The columns are added one by one
                        // next, each with a type taken from its DataColumn.
                        cmd.CommandText = "CREATE TABLE [" + tabname + "] "; //neue Tabelle anlegen
                        cmd.ExecuteScalar();

                        foreach (DataColumn column in tab.Columns)
                        {
                            if (column.DataType == typeof(int))
                                cmd.CommandText = "ALTER TABLE [" + tabname + "] ADD COLUMN [" + column.ColumnName + "] LONG";
                            // LONG kann Fremdschlüssel speichern, AutoEncrement-Feld kann keine Fremdschlüssel speichern.
                            else
                                cmd.CommandText = "ALTER TABLE [" + tabname + "] ADD COLUMN [" + column.ColumnName + "] TEXT(" + Feldlaenge + ")";
                            cmd.ExecuteScalar();

                            ProzessBarValue += 1;
                        }

                        // Example: columns Id (int) and Name (string) with values 7 and it's
                        // produce INSERT INTO [T] ([Id],[Name]) VALUES (7,'it''s').
                        for (int i = 0; i < tab.Rows.Count; i++)
                        {
                            var commandRow = "INSERT INTO [" + tabname + "] ";
                            var commandSpalten = string.Empty;
                            var commandWerte = string.Empty;
                            for (int j = 0; j < tab.Columns.Count; j++)
                            {
                                commandSpalten += (commandSpalten != string.Empty) ? (",") : ("(");
                                commandSpalten += "[" + tab.Columns[j].ColumnName + "]";
                                commandWerte += (commandWerte != string.Empty) ? (",") : ("(");

                                var wert = tab.Rows[i][j].ToString();
                                // An empty text, which includes DBNull, is written as NULL for
                                // every column type.
                                if (wert == string.Empty)
                                {
                                    commandWerte += "NULL";
                                }
                                else if ((tab.Columns[j].DataType != typeof(int)) &&
                                         (tab.Columns[j].DataType != typeof(bool)))
                                {
                                    // Truncation happens before single quotes are doubled, so the
                                    // stored text is at most Feldlaenge characters.
                                    if (wert.Length > Feldlaenge)
                                        commandWerte += "'" + wert.Substring(0, Feldlaenge).Replace("'", "''") + "'";
                                    else
                                        commandWerte += "'" + wert.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    // int and bool values are inserted unquoted, as their ToString
                                    // text.
                                    commandWerte += wert;
                                }
                                ProzessBarValue += 1;
                            }
                            commandSpalten += ") ";
                            commandWerte = "VALUES " + commandWerte + ")";
                            commandRow += commandSpalten + commandWerte;
                            cmd.CommandText = commandRow;
                            cmd.ExecuteScalar();
                        }
                    }
                    catch
                    {
                        // Tables already created stay in the database. Only the remaining tables
                        // are skipped.
                        cmd = null;
                        conn.Close();
                        conn = null;
                        return null;
                    }
                }
            }
            cmd = null;
            conn.Close();
            conn = null;

            return new List<string> { exportpath };
        }

        public override int ID
        {
            get { return 3; }
        }

        public override string Description
        {
            get { return Resources.DataClassMDBExport_Description; }
        }
    }
}
