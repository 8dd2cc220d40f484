// Stand-in for Aspose.Words (not to be had): the built-in properties of a document.
using System;

namespace Aspose.Words.Properties
{
    public class BuiltInDocumentProperties
    {
        public BuiltInDocumentProperties()
        {
            CreatedTime = DateTime.Now;
        }

        public DateTime CreatedTime { get; set; }
    }
}
