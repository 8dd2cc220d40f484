using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base
{
    public enum PreloadSection
    {
    }
}
