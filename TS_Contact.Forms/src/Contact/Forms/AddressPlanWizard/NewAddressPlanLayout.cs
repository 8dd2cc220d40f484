namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    /// <summary>The kinds of new address plans the wizard offers; each brings its default columns (NewAddressPlanTools).</summary>
    internal enum NewAddressPlanLayout
    {
        Addresslist,
        Personlist,
        Phonelist,
        Birthdaylist,
        ContractList
    }
}
