#region Using Directives




#endregion

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Enumerazione dei linguaggi disponibili
    /// </summary>
    public enum EnumLanguage
    {
        /// <summary>
        /// Valore non definito.
        /// </summary>
        Undefined,

        /// <summary>
        /// Inglese.
        /// </summary>
        English,

        /// <summary>
        /// Francese
        /// </summary>
        French,

        /// <summary>
        /// Spagnolo
        /// </summary>
        Spanish,

        /// <summary>
        /// Portoghese
        /// </summary>
        Portoghese,

        /// <summary>
        /// Italiano.
        /// </summary>
        Italian,

        /// <summary>
        /// Tedesco.
        /// </summary>
        German
    }
}
