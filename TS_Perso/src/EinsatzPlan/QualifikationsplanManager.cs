using System;
using System.Linq;

using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Eine Klasse welche alle Qualifikationen verwaltet. Das beinhaltet das
    /// Laden, Speichern und Editieren der Qualifikationen
    /// </summary>
    public class QualifikationsplanManager
    {
        /// <summary>
        /// Person and production lists are kept by reference; LoadQualifikationen reads their
        /// current contents each time it is called.
        /// </summary>
        private ts_DataList<ts_DataPersonal> m_personal;
        private ts_DataList<ts_DataStueck> m_stuecke;
        private Qualifikationsplan m_qualiPlan;

        #region Property Section

        #endregion

        #region Construction

        /// <summary>
        /// Erstellt eine neue QualifikationsManager Instanz
        /// </summary>
        /// <param name="personal">Liste mit den verfügbaren Personen</param>
        /// <param name="stuecke">Liste mit den verfügbaren Stücken</param>
        public QualifikationsplanManager(ts_DataList<ts_DataPersonal> personal, ts_DataList<ts_DataStueck> stuecke)
        {
            if (personal == null) throw new System.ArgumentNullException("personal");
            if (stuecke == null) throw new System.ArgumentNullException("stuecke");
            m_personal = personal;
            m_stuecke = stuecke;
        }
        #endregion

        #region Other Methods
        
        /// <summary>
        /// Lädt die Qualifikationen anhand der Personal und Stücke welche bei
        /// der Erstellung angegeben wurden
        /// </summary>
        public void LoadQualifikationen()
        {
            // Each load builds a new plan, so any qualifications set or added in memory before
            // this call are dropped.
            m_qualiPlan = new Qualifikationsplan(m_personal.Array, m_stuecke.Array);

            // The query is limited to the same persons and productions that make up the plan's
            // rows and columns, so loaded rows can be placed in it.
            var qualiFilter = new RepertoireFilter
            {
                Modul = ts_Module.Disposition,
                OnlyPerformace = true,
                Persons = m_personal.Array,
                Productions = m_stuecke.Array
            };

            // Gefilterte Liste abfragen und in Qualifikationsplan laden,
            // aber NUR Personen und Stücke!
            var list = new ts_DataBesRepertoire_C(ts_evt.aktConnection, qualiFilter);
            foreach (ts_DataBesRepertoire quali in list)
            {
                ts_DataStueck stueck = null;
                ts_DataPersonal pers = null;

                // A row is only taken when both its production and its person are known to this
                // manager; others returned by the query are skipped.
                if (m_stuecke.Dictonary.TryGetValue(quali.Snr, out stueck) &&
                    m_personal.Dictonary.TryGetValue(quali.PersNr, out pers))
                {
                    m_qualiPlan.AddQuali(pers, stueck, quali);
                }
            }
        }

        public System.Collections.Generic.List<ts_DataBesRepertoire> GetQuali(ts_DataPersonal person, ts_DataStueck stueck)
        {
            // Every accessor needs LoadQualifikationen to have run first, since the plan only
            // exists after it.
            if (m_qualiPlan == null) throw new NullReferenceException("Not initialized!");

            return m_qualiPlan.GetQuali(person, stueck);
        }

        /// <summary>
        /// Setzt die angegeben Qualifikationen für die angegebene Person und das
        /// entsprechende Stück. Falls 'null' angegeben wird, werden die bestehenden 
        /// Qualifikationen entfernt
        /// </summary>
        /// <param name="person">Person für welche die Qualifikationen aktualisiert 
        /// werden sollen</param>
        /// <param name="stueck">Stück zu welchem die Qualifikationen geändert werden
        /// sollen</param>
        /// <param name="quali">Neue Qualifikationsinformationen</param>
        /// <exception cref="System.NullReferenceException"></exception>
        public void SetQuali(ts_DataPersonal person, ts_DataStueck stueck, System.Collections.Generic.List<ts_DataBesRepertoire> quali)
        {
            if (m_qualiPlan == null) throw new NullReferenceException("Not initialized!");

            // An empty list is treated like null, so the cell is cleared rather than left holding
            // an empty list.
            if (quali != null && quali.Count == 0) quali = null;

            m_qualiPlan.SetQuali(person, stueck, quali);
        }

        /// <summary>
        /// Liest alle möglichen Qualifikationen für die angegebene Person und das 
        /// angegebene Stück aus der Datenbank
        /// Diese Methode benötigt eine aktive Datenbank Verbindung!
        /// </summary>
        /// <param name="person">Person für welche die Qualifikation gilt</param>
        /// <param name="production">Stück für welches die Qualifikation gilt</param>
        /// <param name="period">Gültigkeitsperiode der Qualifikation</param>
        /// <returns>Array mit den möglichen Qualifikationen. NULL falls die Qualifikation
        /// nicht möglich ist</returns>
        public ts_DataBesetzungStd[] GetMoeglicheQuali(ts_DataPersonal person, ts_DataStueck production, Zeitraum period)
        {
            // Den gültigen Vertrag zum angegebenen Zeitraum suchen
            var filter = new ContractFilter
            {
                Persons = new[] { person },
                Period = period,
                WithCanceled = false,
                ContractOrder = ContractOrder.Newest,
            };

            // Contracts are ordered newest first and cancelled ones are left out, so the newest
            // valid contract in the period decides the work area.
            ts_DataPersContract contract = new ts_DataPersContract_C(ts_evt.aktConnection, filter).FirstOrDefault();
            // Without a valid contract in the period no assignment is possible, and the caller
            // gets null rather than an empty array.
            if (contract == null) return null;

            // Den Arbeitsbereich und somit alle möglichen Einsätze ermitteln
            ts_DataArbeitsbereich bereich = contract.ContractPerso.Arbeitsbereich;
            var m_alleEinsaetze = new ts_DataBesetzungStd_C(ts_evt.aktConnection, production, contract);
            ts_DataBesetzungStd[] m_einsaetze = m_alleEinsaetze.ToArray();

            // With no existing assignments, one unsaved assignment per group of the contract's
            // work area is proposed instead; these are not saved here.
            if (m_einsaetze.Length == 0)
            {
                // Für das Stück existiert noch keine Besetzung
                // Somit wird hier einfach für jede ABGruppe einen neue Besetzung generiert
                var gruppen = new ts_DataABGruppe_C(ts_evt.aktConnection, bereich);
                m_einsaetze = new ts_DataBesetzungStd[gruppen.Count];

                for (int i = 0; i < gruppen.Count; i++)
                {
                    m_einsaetze[i] = m_alleEinsaetze.GetNew();
                    m_einsaetze[i].Stueck = production;
                    m_einsaetze[i].OwnerGroup = ts_DataGroup.TheaPersoFirsWriteRole;
                    m_einsaetze[i].Pos = 0;
                    m_einsaetze[i].CountDownID = null;
                    m_einsaetze[i].ABGruppe = gruppen[i];
                }
            }

            return m_einsaetze;
        }

        public System.Collections.Generic.List<ts_DataBesRepertoire> AddQuali(ts_DataPersonal person, ts_DataStueck stueck, ts_DataRepArt repart)
        {
            if (m_qualiPlan == null) throw new InvalidOperationException("Not initialized!");

            string err = string.Empty;
            var quali = GetQuali(person, stueck);
            // Only when the person has nothing yet for this production is a new qualification
            // created; otherwise the existing list is returned unchanged and repart is ignored.
            if (quali == null)
            {
                // Für das Stück sind noch keine möglichen Besetzungen definiert!
                ts_DataBesetzungStd bess = null;
                var data = new ts_DataBesetzungStd_C(ts_evt.aktConnection, stueck, ts_Module.Disposition, true);
                // The assignment with the lowest Pos is used as the anchor for the new
                // qualification.
                bess = data.OrderBy(c => c.Pos).FirstOrDefault();

                if (bess == null)
                {
                    // Keine Besetzung existiert, diese muss erstett werden
                    bess = data.GetNew();
                    bess.Stueck = stueck;
                    bess.OwnerGroup = ts_DataGroup.TheaPersoFirsWriteRole;
                    // An assignment created here gets Pos -1, which sorts it ahead of Pos 0 and
                    // above in the OrderBy of a later call.
                    bess.Pos = -1;
                    bess.CountDownID = null;
                    // The assignment has to be saved before the qualification that points to it is
                    // saved.
                    if (!bess.Save(out err)) throw new Exception(err);
                }

                // Neue Qualifikation erstellen
                ts_DataBesRepertoire newQuali = new ts_DataBesRepertoire_C(ts_evt.aktConnection, -1).GetNew();
                newQuali.BesetzungStd = bess;
                newQuali.Person = person;
                newQuali.RepArt = repart;

                // Quali speichern
                if (!newQuali.Save(out err)) throw new Exception(err);

                // Quali in Plan übernehmen
                quali = new System.Collections.Generic.List<ts_DataBesRepertoire>(1);
                quali.Add(newQuali);

                m_qualiPlan.SetQuali(person, stueck, quali);
            }

            return quali;
        }



        public System.Collections.Generic.List<ts_DataBesRepertoire> AddQuali(ts_DataPersonal person, ts_DataBesetzungStd besstd, ts_DataRepArt repart)
        {
            ts_DataBesRepertoire_C newQualiData = new ts_DataBesRepertoire_C(ts_evt.aktConnection, -1);

            // The lookup throws if the plan is not loaded, which also covers the SetQuali call
            // further down.
            System.Collections.Generic.List<ts_DataBesRepertoire> quali = GetQuali(person, besstd.Stueck);
            if (quali == null) quali = new System.Collections.Generic.List<ts_DataBesRepertoire>(1);

            // If the person already holds this assignment, the last matching entry is updated in
            // place instead of adding a duplicate.
            ts_DataBesRepertoire newQuali = quali.FindLast(delegate(ts_DataBesRepertoire t)
            {
                return t.BesetzungStd == besstd;
            });

            if (newQuali == null)
            {
                newQuali = newQualiData.GetNew();
                newQuali.BesetzungStd = besstd;
                newQuali.Person = person;
                quali.Add(newQuali);
            }

            newQuali.RepArt = repart;

            string err = string.Empty;
            // The entry is saved before the plan cell is replaced; if saving fails, the exception
            // leaves the plan unchanged, although a new entry may already be in the local list.
            if (!newQuali.Save(out err)) throw new Exception(err);

            m_qualiPlan.SetQuali(person, besstd.Stueck, quali);

            return quali;
        }

        public System.Collections.Generic.List<ts_DataBesRepertoire> AddQuali(ts_DataPersonal person, ts_DataStueck stueck, ts_DataBesRepertoire besRep)
        {
            if (m_qualiPlan == null) throw new NullReferenceException("Not initialized!");

            var quali = GetQuali(person, stueck);
            if (quali == null) quali = new System.Collections.Generic.List<ts_DataBesRepertoire>(1);
            // Only one entry per assignment is kept, and besRep is only stored in memory here,
            // never saved.
            if (!quali.Exists(t => t.BesetzungStd == besRep.BesetzungStd))
            {
                quali.Add(besRep);
                m_qualiPlan.SetQuali(person, stueck, quali);
            }

            return quali;
        }

        public void DeleteQuali(ts_DataPersonal person, ts_DataStueck stueck)
        {
            if (m_qualiPlan == null) throw new System.NullReferenceException("Not initialized!");

            System.Collections.Generic.List<ts_DataBesRepertoire> list = GetQuali(person, stueck);

            if (list != null)
            {
                // Each entry is deleted in the store first and then the plan cell is removed.
                list.ForEach(b => b.Delete());
                m_qualiPlan.DeleteQuali(person, stueck);
            }
        }

        /// <summary>
        /// Lists from all given productions are merged into one; productions without qualifications
        /// add nothing, so the result is never null.
        /// </summary>
        public System.Collections.Generic.List<ts_DataBesRepertoire> GetQuali(ts_DataPersonal person, System.Collections.Generic.IList<ts_DataStueck> stuecke)
        {
            if (m_qualiPlan == null)
                throw new System.NullReferenceException("Not initialized!");

            System.Collections.Generic.List<ts_DataBesRepertoire> data = new System.Collections.Generic.List<ts_DataBesRepertoire>(5);
            for (int i = 0; i < stuecke.Count; i++)
            {
                var quali = GetQuali(person, stuecke[i]);

                if (quali != null)
                    data.AddRange(quali);
            }

            return data;
        }
        #endregion
    }
}
