/*
 * Writes the DataSet as two files, the schema via WriteXmlSchema and the data via WriteXml. It
 * returns both paths with the data file first, or null for a null DataSet.
 */
using System.Collections.Generic;
using System.Data;
using Jalbeno.Export.Properties;

namespace Jalbeno.Export.FlexExport
{
    public class DataClassXMLExport : DataClassBaseExport
    {
        public DataClassXMLExport()
        {
            FileExtentions = "xml";
            DialogFilter = Resources.DataClassXMLExport_FileFilter;
        }

        public override List<string> WriteExportFile(DataSet ds, string exportpath)
        {
            if (ds == null)
                return null;

            // Every occurrence of .xml is replaced, so out\data.xml gives out\data.xsd. The match
            // is case-sensitive.
            var xsdpath = exportpath.Replace(".xml", ".xsd"); //Erstellen der Pfade
            ds.WriteXmlSchema(xsdpath); //Erstellen der Struktur-Datei
            ds.WriteXml(exportpath); //Erstellen der Daten-Datei

            var liste = new List<string> { exportpath, xsdpath }; //Erstellen der Liste

            return liste; //Rückgabe der Liste
        }

        public override int ID
        {
            get { return 4; }
        }

        public override string Description
        {
            get { return Resources.DataClassXMLExport_Description; }
        }
    }
}
