namespace Jalbeno.Contract.DocumentBuilder
{
    /// <summary>Builds a contract request: it names the contract dates asked for, as a confirmation of dates does.</summary>
    internal class ContractRequestBuilder : DataConfirmationBuilder
    {
    }
}
