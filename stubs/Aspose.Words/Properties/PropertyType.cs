// Stand-in for Aspose.Words (not to be had).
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
