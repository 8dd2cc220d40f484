/*
 * Supplies the complete set of export fields that the generic field factory base can offer for
 * contracts. Each call to the override builds fresh instances of every field in one fixed array. A
 * field class that is not listed here cannot be produced through this factory. The fixed-length
 * export creates this factory and hands it, together with the configured field settings, to the
 * data builder that turns each contract into output pieces.
 */
using System.Collections.Generic;

using Jalbeno.Contract.Export.ExportFields;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.FixedFieldLength
{
    public class ContractExportFieldFactory : ExportFieldFactoryBase<ts_DataPersContract>
    {
        /// <summary>
        /// The method returns a new array on every call, so no field instance is shared between
        /// calls. Because of that, each call's fields can be used independently.
        /// </summary>
        protected override IEnumerable<IExportField<ts_DataPersContract>> FindAvailableFields()
        {
            // The order of entries here is the order in which the fields are enumerated. The ids
            // differ in casing, for example "EmailAddress" and "enddate".
            return new IExportField<ts_DataPersContract>[]
            {
                new BirthDateField(),
                new BirthPlaceField(),
                new CurrentDateTimeField(),
                new EndDateField(),
                new FixedValueField(),
                new GenderField(),
                new HasEndField(),
                new HasStartField(),
                new PersonsNameField(),
                new SocialSecurityNumberCheckField(),
                new SocialSecurityNumberField(),
                new StartDateField(),
                new PersonnelNoField(),
                new InternalContractId(),
                new DepartmentDefaultCostcenterNumberField(),
                new ContractTypeNameField(),
                new ContractTypeIdField(),
                new SalaryLevelIdField(),
                new SalaryLevelNameField(),
                new WorkingAreaIdField(),
                new WorkingAreaNameField(),
                new ProductionCostUnitNumberField(),
                new ProductionCostUnitNameField(),
                new AddressStreetField(),
                new AddressCityField(),
                new AddressZipCodeField(),
                new AddressCountryField(),
                new AddressCoField(),
                new CellPhoneNumberField(),
                new PhoneNumberField(),
                new EmailAddressField(),
                new BankAccountHolderField(),
                new BankAccountNumberField(),
                new BankAccountBankCodeField(),
                new BankAcccountBankNameField(),
                new BankAccountIbanField(),
                new BankAccountSwiftField(),
                new EffectiveCostCenterField(),
                new ProductionCostUnitField(),
                new ContractCostsField(),
                new ContractStatusField()
            };
        }
    }
}
