namespace Jalbeno.Perso.Einsatzplan
{
  public partial class DailyBonusView
  {
    /// <summary>
    /// The salary levels offered are those with rates of the day; when there are none the user
    /// is told so instead of an empty list.
    /// </summary>
    private void cboSalaryLevel_DropDown(object sender, System.EventArgs e)
    {
      if (SalaryLevels == null || SalaryLevels.Count == 0)
      {
        m_messageService.Value.ShowInformation(Perso.Forms.Properties.Resources.DailyBonusView_NoSpecialSalaryLevelOnThisDayMessage);
      }
    }

    /// <summary>The cost units offered are those bookable on the day; when there are none the user is told so.</summary>
    private void cboEditor_DropDown(object sender, System.EventArgs e)
    {
      if (CostUnits == null || CostUnits.Count == 0)
      {
        m_messageService.Value.ShowInformation(Perso.Forms.Properties.Resources.frmZulagen_NoCostUnitsOnThisDayMessage);
      }
    }
  }
}
