namespace Jalbeno.Core
{
    /// <summary>Tells controls whether they run in a designer; the program start sets it to false.</summary>
    public static class DesignUtilities
    {
        private static bool s_inDesignMode = true;

        public static bool InDesignMode
        {
            get { return s_inDesignMode; }
            set { s_inDesignMode = value; }
        }
    }
}
