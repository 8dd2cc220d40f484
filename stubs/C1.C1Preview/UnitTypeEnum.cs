// Stand-in for C1.C1Preview.UnitTypeEnum (ComponentOne C1Preview, not served): the measuring units
// a Unit can be given in.
namespace C1.C1Preview
{
    public enum UnitTypeEnum
    {
        Auto = 0,
        Document = 1,
        Twips = 2,
        Point = 3,
        Mm = 4,
        Millimeter = Mm,
        Cm = 5,
        Inch = 6,
        Pixel = 7
    }
}
