/*
 * Declares one contract for supplying a list of Aspose.Words document nodes.
 */
#region Using Directives

using System.Collections.Generic;
using Aspose.Words;
using Aspose.Words.Fields;

#endregion

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
  public interface IAsposeWordRenderer
    {
      /// <summary>
      /// The contract fixes neither which nodes are returned nor their order.
      /// </summary>
      IList<Node> GetNodes();
    }
}
