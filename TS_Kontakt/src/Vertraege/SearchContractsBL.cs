/*
 * Three static searches each build a ContractFilter from optional criteria, construct a
 * ts_DataPersContract_C on ts_evt.aktConnection with it, and load related data into that
 * collection. Each then returns a sorted list of IContractInformation. A non-null single criterion
 * is wrapped in a one-element array and a null one stays null in the filter. A null owner module
 * becomes 0. All three run the same load sequence after construction and differ only in which
 * criteria they set and how they sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Kontakt.Vertraege
{
	public static class SearchContractsBL
	{
	    /// <summary>
	    /// Adds department, work area, production and the type-to-status dictionary to the common
	    /// criteria, and explicitly sets WithCanceled to true.
	    /// </summary>
	    public static IList<IContractInformation> GetPersoContracts(ts_Module? besitzer, ts_DataPersonal person, ts_DataPersContractType vertragsTyp, ts_DataPersContractStatus vertragsStatus, DateTime? von,
            DateTime? bis, String contractNumber, ts_DataDienstplanArten abteilung, ts_DataArbeitsbereich arbeitsbereich, ts_DataStueck production, Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> contractTypesAndStatusDict,
	        Boolean loadAttachmentInformations)
	    {
            // With besitzer null and person p, the filter gets Modul 0 and Persons [p]. Von and
            // bis go into one Zeitraum even when either is null.
            ts_DataPersContract_C contractCollection = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter()
            {
                Modul = besitzer ?? 0,
                Persons = person == null ? null : new[] { person },
                ContractTypes = vertragsTyp == null ? null : new[] { vertragsTyp },
                ContractStatus = vertragsStatus == null ? null : new[] { vertragsStatus },
                Period = new Zeitraum(von, bis),
                ContractNumber = contractNumber,
                Department = abteilung,
                Workareas = arbeitsbereich == null ? null : new[] { arbeitsbereich },
                Productions = production == null ? null : new[] { production },
                WithCanceled = true,
                ContractTypeStatus = contractTypesAndStatusDict
            });
            // Same order in all three methods: persons, person contracts, then role contracts with
            // true. Confirmations are loaded last and only when loadAttachmentInformations is set.
            contractCollection.LoadPersonen();
            contractCollection.LoadPersoContract();
            contractCollection.LoadRolleContract(true);
            if (loadAttachmentInformations)
                contractCollection.LoadContractConfirmations(true);
		    // The typed range variable casts every element to IContractInformation, so an element
		    // not implementing it throws InvalidCastException. Results are ordered only by
		    // SortKey.
		    return (from IContractInformation n in contractCollection orderby n.SortKey select n).ToList();
	    }

        /// <summary>
        /// Filters by production, role and contract date status and requests
        /// ContractOrder.BeginDate. WithCanceled and ContractTypeStatus are not set, so they keep
        /// whatever the filter holds by default.
        /// </summary>
        public static IList<IContractInformation> GetDispoContracts(ts_Module? besitzer, ts_DataPersonal person, ts_DataPersContractType vertragsTyp, ts_DataPersContractStatus vertragsStatus, DateTime? von,
            DateTime? bis, String contractNumber, ts_DataStueck werk, ts_DataBesetzungStd rolle, ts_DataPersContractDateStatus cds,
            Boolean loadAttachmentInformations)
        {
            ContractFilter filter = new ContractFilter()
            {
                Modul = besitzer ?? 0,
                Persons = person != null? new[] { person } : null,
                ContractTypes = vertragsTyp != null ? new[] { vertragsTyp } : null,
                ContractStatus = vertragsStatus != null ? new[] { vertragsStatus } : null,
                Period = new Zeitraum(von, bis),
                ContractNumber = contractNumber,
                Productions = werk != null ? new[] { werk } : null,
                Roles = rolle != null? new[]{rolle} : null,
                ContractDateStatus = cds,
                ContractOrder = ContractOrder.BeginDate                
            };
            ts_DataPersContract_C contractCollection = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
            contractCollection.LoadPersonen();
            contractCollection.LoadPersoContract();
            contractCollection.LoadRolleContract(true);
            if (loadAttachmentInformations)
                contractCollection.LoadContractConfirmations(true);
            // Sorts by the person's Suchname, then Von. Every loaded contract must have a non-null
            // Person here, or the sort throws NullReferenceException.
            return (from IContractInformation n in contractCollection orderby n.Person.Suchname, n.Von select n).ToList();
        }

        /// <summary>
        /// Uses only the shared criteria plus the type-to-status dictionary, with no department,
        /// production or role filter and no WithCanceled setting.
        /// </summary>
        public static IList<IContractInformation> GetContracts(ts_Module? besitzer, ts_DataPersonal person, ts_DataPersContractType vertragsTyp, ts_DataPersContractStatus vertragsStatus, DateTime? von,
            DateTime? bis, String contractNumber, Dictionary<ts_DataPersContractType, List<ts_DataPersContractStatus>> contractTypesAndStatusDict,
            Boolean loadAttachmentInformations)
        {
            ts_DataPersContract_C contractCollection = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter()
            {
                Modul = besitzer ?? 0,
                Persons = person == null ? null : new[] { person },
                ContractTypes = vertragsTyp == null ? null : new[] { vertragsTyp },
                ContractStatus = vertragsStatus == null ? null : new[] { vertragsStatus },
                Period = new Zeitraum(von, bis),
                ContractNumber = contractNumber,
                ContractTypeStatus = contractTypesAndStatusDict
            });
            contractCollection.LoadPersonen();
            contractCollection.LoadPersoContract();
            contractCollection.LoadRolleContract(true);
            if (loadAttachmentInformations)
                contractCollection.LoadContractConfirmations(true);
            // Same two-key ordering as the dispo search, with the same requirement that Person is
            // set.
            return (from IContractInformation n in contractCollection orderby n.Person.Suchname, n.Von select n).ToList();
        }
	}
}
