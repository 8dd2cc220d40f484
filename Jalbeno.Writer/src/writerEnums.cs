namespace Jalbeno.Writer
{
    /// <summary>
    /// The values start at 1, so a default (0) ALIGN or TabTyp matches no named member; a default
    /// VALIGN is Undefined.
    /// </summary>
    public enum ALIGN : int { Left = 1, Center = 2, Right = 3 };
    public enum VALIGN : int { Undefined = 0, Top = 1, Center = 2, Bottom = 3 };
    public enum TabTyp : int { Tableft = 1, Tabcenter = 2, Tabright = 3 };

    /// <summary>
    /// Members with '_' stand for spaces in the font name; cssClass replaces them when it writes
    /// CSS.
    /// </summary>
    public enum SCHRIFT : int
    {
        Arial = 0,
        TimesRoman = 1,
        Tahoma = 2,
        Verdana = 3,
        SansSerif = 4,
        Monotype_Corsiva = 5,
        Courier_New = 6,
        Comic_Sans_MS = 7
    };

    public enum TextdecoHTML : int
    {
        none = 0,
        underline = 1,
        overline = 2,
        line_through = 3,
        blink = 4
    }

    /******Manager's**/
    public enum PaperSize : int { A4Hoch = 1, A4Quer = 2, A3Hoch = 3, A3Quer = 4, A4 = A4Hoch, A3 = A3Hoch };
    /// <summary>
    /// The output targets: HTML, RTF, PDF, or PView for print preview.
    /// </summary>
    public enum OutputType : int { HTML = 1, RTF = 2, PDF = 3, PView = 4 };
}
