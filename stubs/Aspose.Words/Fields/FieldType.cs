// Stand-in for Aspose.Words (not to be had): kinds of fields.
namespace Aspose.Words.Fields
{
    /// <summary>
    /// A subset of Aspose.Words kinds, numbered otherwise than there.
    /// </summary>
    public enum FieldType
    {
        FieldNone,
        FieldCannotParse,
        FieldMergeField,
        FieldFormTextInput,
        FieldFormCheckBox,
        FieldFormDropDown,
        FieldStyleRef,
        FieldTOC,
        FieldNumPages,
        FieldPage,
        FieldPageRef,
        FieldIncludeText,
        FieldIf,
        FieldDocProperty,
        FieldTime,
        FieldDate,
        FieldCreateDate,
        FieldExpression,
        FieldFormula,
        FieldQuote
    }
}
