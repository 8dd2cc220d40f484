/*
 * Looks up street names and city names for a postal code in the "adress.mdb" database next to the
 * executable. GetTable opens that file through the OLE DB provider, binds the given values to the
 * query's "?" placeholders in order, fills a DataSet and returns its first table. When the file is
 * absent it returns an empty table instead, so GetStreets then yields an empty array and GetCity
 * an empty string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using Jalbeno.Kontakt;
using System.IO;
using System.Windows.Forms;

namespace Jalbeno.Kontakt
{
    internal class AdressHelper
    {
		/// <summary>
		/// OLE DB binds "?" placeholders by position, so the values must come in the same order as
		/// the placeholders and match their count.
		/// </summary>
		private static DataTable GetTable(string sql, params string[] parameters)
        {
            string sPath=Path.Combine(Application.StartupPath,"adress.mdb");
            if (File.Exists(sPath))
            {
                string sPfad = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};",
                    sPath);
                DataSet ds = new DataSet();
                System.Data.OleDb.OleDbConnection oleDbConnection = new System.Data.OleDb.OleDbConnection(sPfad);
                OleDbDataAdapter adapter1 = new OleDbDataAdapter();
                adapter1.SelectCommand = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection);
                foreach (string parameter in parameters)
                {
                    adapter1.SelectCommand.Parameters.AddWithValue("?", parameter);
                }
                adapter1.Fill(ds);

                // Only the first result table is used.
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        public static string[] GetStreets(string sPlz)
        {
            // DISTINCT covers all three selected columns, but only the street name is returned, in
            // query row order.
            DataTable dt = GetTable("SELECT DISTINCT Straßenname, Postleitzahl, Ort " +
                        "FROM Strasse INNER JOIN Ort ON Strasse.Allort=Ort.Allort " +
                                               "WHERE Postleitzahl=?", sPlz);
            List<string> l = new List<string>(dt.Rows.Count);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                l.Add(dt.Rows[i][0].ToString());
            }
            return l.ToArray();
        }

        public static string GetCity(string postalCode)
        {
            // The union joins places whose own Ort.Plz matches with places reached through streets
            // whose Postleitzahl matches, so the postal code is passed twice, once for each "?".
            string sql = @"SELECT DISTINCT Ort.Ort, Ort.Zusatz FROM Strasse RIGHT JOIN Ort ON Strasse.Allort = Ort.Allort WHERE (((Ort.Plz)=?)) UNION ";
            sql += @"SELECT DISTINCT Ort.Ort, Ort.Zusatz FROM Strasse INNER  JOIN Ort ON Strasse.Allort = Ort.Allort WHERE (((Postleitzahl )=?))";
                        
            string result = string.Empty;

            DataTable tabelVorschlag = GetTable(sql, postalCode, postalCode);
            // Only exactly one distinct row gives a name; no match or several candidate places
            // give an empty string.
            if (tabelVorschlag.Rows.Count == 1)
            {
                result = tabelVorschlag.Rows[0][0].ToString();

                // The Zusatz column is appended after a space unless it starts with a comma:
                // "Neustadt" plus "am Rübenberge" gives "Neustadt am Rübenberge", and "Neustadt"
                // plus ", Ort" gives "Neustadt, Ort".
                if (tabelVorschlag.Rows[0][1].ToString() != string.Empty)
                {
                    if (!tabelVorschlag.Rows[0][1].ToString().StartsWith(","))
                    {
                        result += " ";
                    }
                    result += tabelVorschlag.Rows[0][1].ToString();
                }
            }
            return result;
        }

        public AdressHelper()
        {}
    }
}
