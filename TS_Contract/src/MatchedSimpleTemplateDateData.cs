/*
 * Holds simple date data and whether it is already added.
 */
using Jalbeno.DataClasses.Plan.ContractTemplateParameter;

namespace Jalbeno.Contract
{
  public class MatchedSimpleTemplateDateData
  {
    public bool IsAlreadyAdded { get; set; }
    public SimpleDateData SimpleDateData { get; set; }
  }
}
