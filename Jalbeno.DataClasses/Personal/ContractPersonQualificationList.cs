using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The qualifications of its person a contract covers (the links in Contract_Qualification_Person); changes are stored by SaveAll.</summary>
    public class ContractPersonQualificationList : List<ts_DataQualification_Person>
    {
        private readonly TsDBA m_connection;
        private readonly ts_DataPersContract m_contract;
        private readonly List<ts_DataQualification_Person> m_deleted = new List<ts_DataQualification_Person>();

        internal ContractPersonQualificationList(TsDBA connection, ts_DataPersContract contract)
        {
            m_connection = connection;
            m_contract = contract;
            if (!contract.IsNew)
            {
                List<int> ids = new ts_DataContract_Qualification_Person_C(connection, contract.VertragsNr).Select(l => l.QualificationPersonID).ToList();
                AddRange(contract.Person.Qualifications.Where(q => ids.Contains(q.QualificationPersonID)));
            }
        }

        /// <summary>Removes the qualification from the contract (stored by SaveAll).</summary>
        public void DeleteQualification(ts_DataQualification_Person qualification)
        {
            if (Remove(qualification))
                m_deleted.Add(qualification);
        }

        /// <summary>Stores the links of the contract to its qualifications: the removed ones are deleted, the added ones (saved first when new) linked.</summary>
        public void SaveAll()
        {
            ts_DataContract_Qualification_Person_C links = new ts_DataContract_Qualification_Person_C(m_connection, m_contract.VertragsNr);
            foreach (ts_DataQualification_Person removed in m_deleted)
            {
                foreach (ts_DataContract_Qualification_Person link in links.Where(l => l.QualificationPersonID == removed.QualificationPersonID))
                    link.Delete();
            }
            m_deleted.Clear();
            foreach (ts_DataQualification_Person qualification in this)
            {
                if (qualification.IsNew)
                    qualification.Save();
                if (links.Any(l => l.QualificationPersonID == qualification.QualificationPersonID))
                    continue;
                ts_DataContract_Qualification_Person link = links.GetNew();
                link.ContractID = m_contract.VertragsNr;
                link.QualificationPersonID = qualification.QualificationPersonID;
                link.Save();
            }
        }
    }
}
