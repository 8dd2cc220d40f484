namespace Jalbeno.Core.Interfaces
{
    /// <summary>Whether payment orders were made.</summary>
    public class CreateCashCommandResult
    {
        public bool Successful { get; set; }
    }
}
