namespace Jalbeno.Core.Interfaces
{
    /// <summary>Sending mails from the client. Its members come with the parts that call them.</summary>
    public interface IMailerService
    {
    }
}
