/*
 * Writes every table of a DataSet into one text file at the export path, separated by semicolons
 * unless another separator is given, and returns that path in a one-item list. Tables follow each
 * other in order, each with a header row of column names. When there are several tables, a
 * ###TableName### line precedes each one. Any failure while writing the file yields null instead
 * of an exception.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Jalbeno.Export.Properties;
using System.Collections.Generic;

namespace Jalbeno.Export.FlexExport
{
    public class DataClassCSVExport : DataClassBaseExport
    {
        #region fields and constructors

        private readonly ProgressBar m_progressBar;
        private readonly string m_seperator = ";";

        public DataClassCSVExport()
        {
            FileExtentions = "csv";
            DialogFilter = Resources.DataClassCSVExport_FileFilter;
        }

        public DataClassCSVExport(string separator)
        {
            this.m_seperator = separator;
        }

        #endregion

        /// <summary>
        /// Writes the export file.
        /// </summary>
        /// <param name="ds">Die zu exportierenden Daten.</param>
        /// <param name="exportpath">Export-Pfad.</param>
        public override List<string> WriteExportFile(DataSet ds, string exportpath)
        {
        	// A null or table-less DataSet returns null before any file is touched.
        	if (ds == null || ds.Tables.Count <= 0) return null;

        	// calc capacity of export string
        	var totalStringCapacity = ds.Tables[0].Columns.Count * ds.Tables[0].Rows.Count * 20;
        	// Only the first table sizes the buffer, at 20 characters per cell: 5 columns by 100
        	// rows gives 10,000.
        	var exportS = new StringBuilder(totalStringCapacity);

        	foreach (DataTable dt in ds.Tables)
        	{
        		var columnCount = dt.Columns.Count;
        		var rowCount = dt.Rows.Count;

        		var progressBar = m_progressBar;
        		if (progressBar != null)
        		{
        			// Grows Maximum by one step per table, per header column and per cell,
        			// matching the increments below.
        			progressBar.Maximum = progressBar.Maximum + columnCount + (columnCount*rowCount) + 1;
        		}

        		ProzessBarValue++;

        		// The marker line is written only for multi-table sets, so a single table produces
        		// a plain CSV.
        		if (ds.Tables.Count > 1)
        			exportS.Append("###" + dt.TableName + "###" + Environment.NewLine);

        		// add column names to header
        		for (int col = 0; col < dt.Columns.Count; col++)
        		{
        			if (col > 0)
        				exportS.Append(m_seperator);

        			ProzessBarValue++;
        			exportS.Append(dt.Columns[col].ColumnName);
        		}

        		exportS.Append(Environment.NewLine);

        		// Add export data
        		for (int row = 0; row < dt.Rows.Count; row++)
        		{
        			for (int col = 0; col < dt.Columns.Count; col++)
        			{
        				if (col > 0)
        					exportS.Append(m_seperator);

        				// Separators inside values become commas and Environment.NewLine becomes
        				// the two characters backslash and n. For example, "a;b" is written as
        				// "a,b" and cannot add an extra field.
        				string data = dt.Rows[row][col].ToString();
        				data = data.Replace(m_seperator, ",");
        				data = data.Replace(Environment.NewLine, "\\n");

        				exportS.Append(data);
        				ProzessBarValue++;
        			}

        			exportS.Append(Environment.NewLine);
        		}
        	}

        	//Datei Exportieren
        	string path;
        	try
        	{
        		// Any existing file is deleted first, and the writer below then creates it anew.
        		if (File.Exists(exportpath))
        			File.Delete(exportpath);

        		// use default encoding, instead of UTF-8 for compatibility reasons
        		var x = new StreamWriter(exportpath, false, Encoding.Default);

        		x.Write(exportS.ToString());
        		x.Close();

        		path = exportpath;
        	}
        	catch
        	{
        		// Errors from deleting or writing are swallowed and reported only as a null
        		// result.
        		return null;
        	}

        	return new List<string> {path};
        }

        #region ITS_ExportManager Member

        /// <summary>
        /// Matches case 2 in ExportTypFactory.
        /// </summary>
        public override int ID
        {
            get { return 2; }
        }

        public override string Description
        {
            get { return Resources.DataClassCSVExport_Description; }
        }

        #endregion
    }
}
