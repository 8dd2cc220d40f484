// Stand-in for Aspose (not to be had).
namespace Aspose.Words.Properties
{
    public enum PropertyType
    {
        Boolean,
        DateTime,
        Double,
        Number,
        String,
        Other
    }
}
