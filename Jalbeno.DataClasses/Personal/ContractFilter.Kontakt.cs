using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ContractFilter
    {
        private bool? m_withCanceled;

        public IEnumerable<ts_DataPersContractType> ContractTypes { get; set; }

        /// <summary>Only contracts whose type is of one of these kinds (a value of the staff kinds' flags matches any type with one of its flags).</summary>
        public IEnumerable<ts_DataPersContractType.ts_VArt> ContractTypeTypes { get; set; }

        /// <summary>Only contracts of one of the types in one of the statuses the type is given (types not named pass).</summary>
        public Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> ContractTypeStatus { get; set; }

        /// <summary>Only contracts whose number (or external number) is this one.</summary>
        public string ContractNumber { get; set; }

        /// <summary>Only contracts with a fee for one of the roles.</summary>
        public IEnumerable<ts_DataBesetzungStd> Roles { get; set; }

        /// <summary>Only contracts with a date in the status.</summary>
        public ts_DataPersContractDateStatus ContractDateStatus { get; set; }

        /// <summary>Only contracts of persons of one of the categories.</summary>
        public IEnumerable<ts_DataContactCategory> ContactCategories { get; set; }

        /// <summary>Only contracts of owner groups among these.</summary>
        public IEnumerable<ts_DataGroup> OwnerGroups { get; set; }

        /// <summary>Only contracts of persons of the sex.</summary>
        public PersonFilter.Sex Sex { get; set; }

        /// <summary>Only contracts of persons with a birthday in the contract's period.</summary>
        public bool FilterWithBirthDay { get; set; }

        /// <summary>Whether canceled contracts are kept (they are unless set false).</summary>
        public bool WithCanceled
        {
            get { return m_withCanceled ?? true; }
            set { m_withCanceled = value; }
        }

        /// <summary>Loads the work areas of the contracts along.</summary>
        public bool PreloadContractPerso { get; set; }

        public ContractOrder ContractOrder { get; set; }
    }
}
