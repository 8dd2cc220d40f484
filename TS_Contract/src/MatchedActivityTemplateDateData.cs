/*
 * Holds a matched activity together with its activity-type data and whether it is already added.
 */
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Plan.ContractTemplateParameter;

namespace Jalbeno.Contract
{
  public class MatchedActivityTemplateDateData
  {
    public ts_DataAuff MatchedActivity { get; set; }
    public bool IsAlreadyAdded { get; set; }
    public ActivityTypeData ActivityTypeData { get; set; }
  }
}
