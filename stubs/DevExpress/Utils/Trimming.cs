// Stand-in for DevExpress.Utils.Trimming (DevExpress).
namespace DevExpress.Utils
{
    public enum Trimming
    {
        Default = 0,
        None = 1,
        Character = 2,
        Word = 3,
        EllipsisCharacter = 4
    }
}
