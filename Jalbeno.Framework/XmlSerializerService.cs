using Jalbeno.Framework.Interfaces;

namespace Jalbeno.Framework
{
    /// <summary>The serializer service registered by the program start (XML).</summary>
    public class XmlSerializerService : ISerializerService
    {
    }
}
