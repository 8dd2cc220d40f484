using System;
using System.Collections.Generic;

using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Eine Datenstruktur welche die Qualifikationen speichert. Dabei handelt 
    /// es sich um die Einsätze die eine bestimmte Person mit einer bestimmten
    /// Rolle an einem bestimmten Stuck ausüben kann.
    /// </summary>
    public class Qualifikationsplan
    {
        // Speicher für die eigentlichen Daten welche in einer Matrix gespeichert werden.
        // Dabei werden Personen als Zeilenbezeichnungen verwendet und die Stücke als 
        // Spaltenbezeichnungen.
        private Matrixplan<ts_DataPersonal, ts_DataStueck, List<ts_DataBesRepertoire>> m_data;

        #region Construction

        /// <summary>
        /// Erstellt einen neuen Qualifikationsplan anhand eines Spaltenarrays und einem
        /// Zeilenarray. Die Inhalte (Zeilen/Spalten) können nachträglich immer noch verändert 
        /// werden über den entsprechenden R/W Zugriff.
        /// </summary>
        /// <param name="personen">Array mit zu verwaltenden Personen</param>
        /// <param name="stuecke">Array mit zu verwaltenden Stücken</param>
        public Qualifikationsplan(ts_DataPersonal[] personen, ts_DataStueck[] stuecke)
        {
            // Persons become rows and productions become columns of the matrix.
            if (personen == null) throw new System.ArgumentNullException("personen");
            if (stuecke == null) throw new System.ArgumentNullException("stuecke");
            m_data = new Matrixplan<ts_DataPersonal, ts_DataStueck, List<ts_DataBesRepertoire>>(personen, stuecke);
        }
        
        #endregion

        #region Property Section

        /// <summary>
        /// Gibt eine Instanz zurück womit auf alle verwalteten Personen zugegriffen
        /// werden kann. Es handelt sich dabei um je eine Zeile der Datenmatrix
        /// </summary>
        public ICollection<ts_DataPersonal> Personen { get { return m_data.RowKeys; } }

        /// <summary>
        /// Gibt eine Instanz zurück womit auf alle verwalteten Stücke zugegriffen
        /// werden kann. Es handelt sich dabei um je eine Spalte der Datenmatrix
        /// </summary>
        public ICollection<ts_DataStueck> Stuecke { get { return m_data.ColumnKeys; } }

        /// <summary>
        /// Gibt die Anzahl von verwalteten Personen zurück.
        /// </summary>
        public int NumPersonen { get { return m_data.NumRows; } }
        
        /// <summary>
        /// Gibt die Anzahl von verwalteten Stücken zurück.
        /// </summary>
        public int NumStuecke { get { return m_data.NumColumns; } }

        #endregion

        #region Other Methods

        /// <summary>
        /// Fügt eine Qualifikation anhand von Person und Stück in den
        /// Plan ein
        /// </summary>
        /// <param name="person">Person welche für das Stück qualifiziert ist</param>
        /// <param name="stueck">Stück für welches die Person qualifiziert ist</param>
        /// <param name="quali">Qualifikationsinformation</param>
        /// <returns>True wenn die Qualifikation hinzugefügt wurde</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool AddQuali(ts_DataPersonal person, ts_DataStueck stueck, ts_DataBesRepertoire quali)
        {
            if (person == null) throw new System.ArgumentNullException("person");
            if (stueck == null) throw new System.ArgumentNullException("stueck");

            List<ts_DataBesRepertoire> data = null;
            // A missing or empty cell starts a new list; otherwise the new entry goes onto the
            // list already stored in the cell.
            if (m_data.TryGetData(person, stueck, out data) == false || data == null)
            {
                data = new List<ts_DataBesRepertoire>(1);
            }

            // The entry is added without a duplicate check, and null is also accepted.
            data.Add(quali);

            // The return value is false when person or production is not a row or column of the
            // matrix.
            return m_data.TrySetData(person, stueck, data);
        }

        /// <summary>
        /// Sucht die Qualifiaktionsinformation welche für die übergebene 
        /// Person und das Stück und eingetragen ist.
        /// </summary>
        /// <param name="person">Die Person für die die Qualifikation abgefragt wird.</param>
        /// <param name="stueck">Das Stück für die Qualifikation zurückgegeben werden 
        /// soll.</param>
        /// <returns>Die Qualifikationsinformationen welche für die übergebenen
        /// Parameter gefunden wurden. Falls keine Informationen gefunden wurden
        /// wird 'null' zurückgegeben</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public List<ts_DataBesRepertoire> GetQuali(ts_DataPersonal person, ts_DataStueck stueck)
        {
            if (person == null) throw new System.ArgumentNullException("person");
            if (stueck == null) throw new System.ArgumentNullException("stueck");

            List<ts_DataBesRepertoire> quali = null;
            // A cell that exists but has never been filled may still return null here.
            if (m_data.TryGetData(person, stueck, out quali))
            {
                return quali;
            }
            return null;
        }

        /// <summary>
        /// Überschreibt die Qualifikationsinformation welche für die angegebene
        /// Person und das entsprechende Stück und eingetragen ist. 
        /// Falls für die Kombination bereits Qualis eingetragen sind, werden
        /// diese ersetzt. Falls 'null' angegeben wird, werden die Qualis entfernt
        /// </summary>
        /// <param name="person">Person für welche die Qualifikation gesetzt werden soll.</param>
        /// <param name="stueck">Stueck für welches die Qualifikation gelten soll.</param>
        /// <param name="rep">Qualifikationsdaten welche gesetzt werden sollen. Kann
        /// NULL angegeben werden zum Löschen der Qualifikation.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void SetQuali(ts_DataPersonal person, ts_DataStueck stueck, List<ts_DataBesRepertoire> rep)
        {
			if (person == null) throw new System.ArgumentNullException("person");
			if (stueck == null) throw new System.ArgumentNullException("stueck");

            // SetData is used instead of TrySetData, so failing to find the person or production
            // is left to the matrix to handle.
            m_data.SetData(person, stueck, rep);
        }


        /// <summary>
        /// Löscht die Qualifikationsinformation welche für die übergebene 
        /// Person und das Stück und eingetragen ist.
        /// </summary>
        /// <param name="person">Die Person für die die Qualifikation gelöscht wird.</param>
        /// <param name="stueck">Das Stück für welches die Qualifikation gelöscht wird.</param>
        /// <returns>true wenn die Qualifikationsinformationen gelöscht wurde</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool DeleteQuali(ts_DataPersonal person, ts_DataStueck stueck)
        {
			if (person == null) throw new System.ArgumentNullException("person");
			if (stueck == null) throw new System.ArgumentNullException("stueck");

			return m_data.DeleteData(person, stueck);
        }

        #endregion
    }
}
