/*
 * A field that writes itself into an Aspose.Words builder at an intendationLevel.
 */
using Aspose.Words;

namespace Jalbeno.Contract.DocumentBuilder
{
    internal interface IDocumentBuilderField
    {
        void Print(Aspose.Words.DocumentBuilder builder, int intendationLevel);
    }
}
