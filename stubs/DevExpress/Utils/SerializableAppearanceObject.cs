// Stand-in for DevExpress.Utils.SerializableAppearanceObject (DevExpress): the appearance of an
// editor button.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
