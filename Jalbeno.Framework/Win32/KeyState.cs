using System.Windows.Forms;

namespace Jalbeno.Framework.Win32
{
    /// <summary>The state of the keyboard.</summary>
    public static class KeyState
    {
        /// <summary>True while the modifier key (Shift, Control or Alt) is held down.</summary>
        public static bool IsKeyPushedDown(Keys key)
        {
            Keys modifier = key == Keys.ShiftKey ? Keys.Shift : key == Keys.ControlKey ? Keys.Control : key == Keys.Menu ? Keys.Alt : key & Keys.Modifiers;
            return modifier != Keys.None && (Control.ModifierKeys & modifier) == modifier;
        }
    }
}
