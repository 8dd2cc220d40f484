using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Core.Export
{
    /// <summary>The fields of the rows (of type T) of a configurable export, found by their keys.</summary>
    public abstract class ExportFieldFactoryBase<T> : IExportFieldFactory
    {
        private IList<IExportField<T>> m_fields;

        /// <summary>The fields the export offers.</summary>
        protected abstract IEnumerable<IExportField<T>> FindAvailableFields();

        public IEnumerable<IExportField<T>> Fields
        {
            get { return m_fields ?? (m_fields = FindAvailableFields().ToList()); }
        }

        IEnumerable<IExportField> IExportFieldFactory.AvailableFields
        {
            get { return Fields.Cast<IExportField>(); }
        }

        /// <summary>The field with the key; null when the export offers none.</summary>
        public IExportField<T> GetField(string exportFieldId)
        {
            return Fields.FirstOrDefault(f => f.ExportFieldId == exportFieldId);
        }
    }
}
