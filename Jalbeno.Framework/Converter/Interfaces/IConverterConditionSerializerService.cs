using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>Writes the conditions of a field (objects of its condition type) as text and reads them back.</summary>
    public interface IConverterConditionSerializerService
    {
        /// <summary>The conditions the text holds; none for an empty text.</summary>
        IList<object> GetSettingsObject(string conditions, Type conditionType);

        string GetSettingsString(IList<object> conditions, Type conditionType);
    }
}
