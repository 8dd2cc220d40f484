// Stand-in for DevExpress.XtraBars.CheckBoxVisibility (DevExpress): where a check item draws its box.

namespace DevExpress.XtraBars
{
    public enum CheckBoxVisibility { None, BeforeText, AfterText }
}
