namespace Jalbeno.Framework.Forms.Popup
{
    /// <summary>A combo box of the popup controls.</summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
    }
}
