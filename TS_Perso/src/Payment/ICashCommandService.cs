namespace Jalbeno.Dispo.Payment
{
    /// <summary>The payment service payment orders are made for; registered by the module that handles payments.</summary>
    public interface ICashCommandService
    {
    }
}
