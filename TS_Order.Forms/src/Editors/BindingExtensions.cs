using System;
using System.Windows.Forms;

namespace Jalbeno.Order.Forms.Editors
{
    /// <summary>Bindings of editors whose value is an object (EditValue of the look-up editors).</summary>
    internal static class BindingExtensions
    {
        /// <summary>
        /// An empty source value reaches an object-typed editor property as DBNull (Mono) and would
        /// be written back as DBNull, which a data-class property does not take: the editor's
        /// validation fails and keeps the focus, so neither the dialog nor the main window closes.
        /// The binding writes null instead.
        /// </summary>
        internal static Binding ParseDBNullAsNull(this Binding binding)
        {
            binding.Parse += (sender, e) =>
            {
                if (e.Value == DBNull.Value)
                {
                    e.Value = null;
                }
            };
            return binding;
        }
    }
}
