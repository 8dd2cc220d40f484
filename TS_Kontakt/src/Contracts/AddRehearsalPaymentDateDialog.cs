/*
 * Splits the rehearsal period of a role contract into one saved payment date per calendar month.
 * The constructor takes the period from the production's rehearsal start and premiere or first
 * performance, falling back to the contract's own dates. The date pickers edit that period in
 * place, and each accepted edit recomputes the daily fee from the contract's rehearsal fee. The
 * radio buttons and the day picker set the shared payment day. On OK, CreatePaymentDates walks the
 * period month by month and LevelPayments pushes the rounding remainder into the first date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class AddRehearsalPaymentDateDialog : Form
    {
        private readonly ts_DataPersContractDate_C m_contractDateDAL;
        private readonly ts_DataPersContractRolle m_roleContract;

        /// <summary>
        /// Filled by CreatePaymentDates and handed to the caller through ContractDates.
        /// </summary>
        private List<ts_DataPersContractDate> m_contractDates;

        /// <summary>
        /// Set only in RefreshCalculations, so it stays 0 until a date or the 30-day option
        /// changes, and then every maturity amount is 0.
        /// </summary>
        private double m_daylyFeeDouble;
        private Zeitraum m_probenZeitraum;
        /// <summary>
        /// Day of month used for payments: 1 for begin, 30 for end, or the day picker's value when
        /// free is chosen.
        /// </summary>
        private int m_paymentdate;

        public AddRehearsalPaymentDateDialog(ts_DataPersContractRolle roleContract)
        {
            InitializeComponent();

            m_roleContract = roleContract;
            m_contractDateDAL = new ts_DataPersContractDate_C(ts_evt.aktConnection, -1);
            m_contractDates = new List<ts_DataPersContractDate>();

            // Matches rbtnEnd, which the designer checks by default.
            m_paymentdate = 30;

            var rehersalStart = roleContract.Von;
            var rehersalEnd = roleContract.Bis;

            var production = roleContract.GetProduction();

            if (production != null)
            {
                // With a production, rehearsals end at the premiere if one exists, else at the
                // first performance unless that still holds the base date.
                rehersalStart = production.GetActivitiesByPeriod(m_roleContract.Period).RehersalStart.Datum;
                if (production.GetActivitiesByPeriod(m_roleContract.Period).Premiere != null)
                {
                    rehersalEnd = production.GetActivitiesByPeriod(m_roleContract.Period).Premiere.Datum;
                }
                else if (production.GetActivitiesByPeriod(m_roleContract.Period).FirtsPerformance != ts_DateTime.BaseDatePeriod.Start)
                {
                    rehersalEnd = production.GetActivitiesByPeriod(m_roleContract.Period).FirtsPerformance;
                }
            }
            m_probenZeitraum = new Zeitraum(rehersalStart, rehersalEnd);

            dtpDateStart.Value = m_probenZeitraum.Start;
            dtpDateEnd.Value = m_probenZeitraum.End;

            // The designer checks the end option, so the day picker starts disabled.
            nudDayPicker.Enabled = rbtnFree.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            CreatePaymentDates(m_probenZeitraum);

            // Runs after all dates exist, so the remainder from rounding the daily fee lands in
            // the first date.
            LevelPayments(ContractDates);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public List<ts_DataPersContractDate> ContractDates
        {
            get { return m_contractDates; }
            set { m_contractDates = value; }
        }

        /// <summary>
        /// Recursive: a period running past its start month yields a date for the rest of that
        /// month and recurses from the 1st of the next month. Example with payment day 30: 10 Jan
        /// to 20 Mar gives 30 Jan, then 28 Feb (clamped), then 20 Mar from the final branch.
        /// </summary>
        private void CreatePaymentDates(Zeitraum period)
        {
            if (period.NumDays > 0 && period.End > period.Start.GetLastDayInMonth())
            {
                var subPeriod = new Zeitraum(period.Start, period.Start.GetLastDayInMonth());

                int currentAppointmentDay = m_paymentdate;
                // Clamps the day to the month's length, so a day of 30 does not make the DateTime
                // constructor throw in February.
                if (m_paymentdate > period.Start.GetLastDayInMonth().Day)
                {
                    currentAppointmentDay = period.Start.GetLastDayInMonth().Day;
                }
                // The payment never falls before the sub-period's first day.
                DateTime currentAppointment = new DateTime(period.Start.Year, period.Start.Month,
                                                           currentAppointmentDay > period.Start.Day ? currentAppointmentDay : period.Start.Day);

                var maturityAmount = CalculateMaturityAmount(subPeriod);
                m_contractDates.Add(CreateContractPaymentDate(currentAppointment, maturityAmount, subPeriod));

                CreatePaymentDates(new Zeitraum(period.Start.GetLastDayInMonth().AddDays(1), period.End));
            }
            else if (period.NumDays > 0)
            {
                DateTime currentAppointment;
                // In the final month, begin mode pays on the period's start day. The other modes
                // pay no later than the period's end day, so End = 20 Mar with day 30 pays on 20
                // Mar.
                if (m_paymentdate == 1)
                {
                    currentAppointment = new DateTime(period.Start.Year, period.Start.Month,
                                                      m_paymentdate > period.Start.Day ? m_paymentdate : period.Start.Day);
                }
                else
                {
                    currentAppointment = new DateTime(period.Start.Year, period.Start.Month,
                                                      m_paymentdate < period.End.Day ? m_paymentdate : period.End.Day);
                }

                var maturityAmount = CalculateMaturityAmount(period);
                m_contractDates.Add(CreateContractPaymentDate(currentAppointment, maturityAmount, period));
            }
        }

        private double CalculateMaturityAmount(Zeitraum period)
        {
            if (period.NumDays == 0)
            {
                return 0;
            }

            // Under the 30-day rule a segment with no days outside full months pays exactly 30
            // daily fees, whether the month has 28 or 31 days. At 15 per day that is 450.
            if (chkMonth30.Checked && period.DaysNotInFullMonth == 0)
            {
                return m_daylyFeeDouble * 30;
            }

            return m_daylyFeeDouble * period.NumDays;
        }

        private ts_DataPersContractDate CreateContractPaymentDate(DateTime appointment, double maturityAmount, Zeitraum maturityPeriod)
        {
            var contractDate = m_contractDateDAL.GetNew();
            contractDate.ContractRole = m_roleContract;
            contractDate.Role = m_roleContract.Role;
            contractDate.Start = appointment;
            contractDate.End = appointment;
            contractDate.Note = txtNote.Text;
            // Prefixes the segment's date range to the user's description.
            contractDate.MaturityDescription = maturityPeriod.Start.ToShortDateString() + " - " + maturityPeriod.End.ToShortDateString() + " " + txtMaturityDescription.Text;
            contractDate.IsCostingDate = chkIsCostingDate.Checked;
            contractDate.IsMaturityDate = chkIsMaturity.Checked;
            contractDate.MaturityAmount = maturityAmount;
            contractDate.MaturityCostType = MaturityCostType.Original;
            contractDate.Save();

            // Also adds the saved date to the contract's own list, besides the dialog's list.
            m_roleContract.ContractDates.Add(contractDate);

            return contractDate;
        }

        private double CalculateDaylyRehearsalFee(double rehearsalfee, Zeitraum period, bool isMonth30Days)
        {
            var days = CalculateDays(period, isMonth30Days);
            if (days > 0 && rehearsalfee > 0)
            {
                // Rounds to cents. For 3000 over 45 days this gives 66.67, and 45 × 66.67 =
                // 3000.15, a 0.15 excess that LevelPayments removes.
                return Math.Round((rehearsalfee / days), 2);
            }
            return 0;
        }

        private static int CalculateDays(Zeitraum period, bool isMonth30Days)
        {
            if (isMonth30Days)
            {
                // Counts each full month as 30 days and adds the remaining single days.
                return period.FullMonth * 30 + period.DaysNotInFullMonth;
            }
            return period.NumDays;
        }

        private void LevelPayments(List<ts_DataPersContractDate> dates)
        {
            // Residual is the rehearsal fee minus all created amounts. It can be negative, and
            // then the first date is reduced.
            var residual = m_roleContract.ProbenHonorar;
            foreach (var datum in dates)
            {
                residual -= datum.MaturityAmount;
            }
            if (residual != 0)
            {
                var date = dates.First();
                date.MaturityAmount += residual;
                date.Save();
            }
        }

        private void dtpDateStart_ValueHasChanged(object sender, EventArgs e)
        {
            // A cleared start or one after the end is rejected by restoring the last accepted
            // start.
            if (!dtpDateStart.Value.HasValue || dtpDateStart.Value > dtpDateEnd.Value)
            {
                dtpDateStart.Value = m_probenZeitraum.Start;
            }
            else
            {
                m_probenZeitraum.Start = dtpDateStart.Value.Value;
                RefreshCalculations();
            }
        }

        private void dtpDateEnd_ValueHasChanged(object sender, EventArgs e)
        {
            // A cleared end or one before the start is rejected by restoring the last accepted
            // end.
            if (!dtpDateEnd.Value.HasValue || dtpDateEnd.Value < dtpDateStart.Value)
            {
                dtpDateEnd.Value = m_probenZeitraum.End;
            }
            else
            {
                m_probenZeitraum.End = dtpDateEnd.Value.Value;
                RefreshCalculations();
            }
        }

        private void RefreshCalculations()
        {
            // The fee and the day count both follow the 30-day option, so the text boxes show
            // values consistent with CalculateMaturityAmount.
            m_daylyFeeDouble = CalculateDaylyRehearsalFee(m_roleContract.ProbenHonorar, m_probenZeitraum, chkMonth30.Checked);
            txtMaturityAmount.Text = m_daylyFeeDouble.ToString("N2", CultureInfo.CurrentUICulture);
            txtDays.Text = CalculateDays(m_probenZeitraum, chkMonth30.Checked).ToString(CultureInfo.InvariantCulture);
        }

        private void chkMonth30_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCalculations();
        }

        private void rbtnFree_CheckedChanged(object sender, EventArgs e)
        {
            nudDayPicker.Enabled = rbtnFree.Checked;
            // Only the free option adopts the picker's value. Leaving free keeps the value the
            // other option set.
            if (rbtnFree.Checked)
            {
                m_paymentdate = (int)nudDayPicker.Value;
            }
        }

        private void rbtnBegin_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnBegin.Checked)
            {
                m_paymentdate = 1;
            }
        }

        private void rbtnEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnEnd.Checked)
            {
                m_paymentdate = 30;
            }
        }

        private void nudDayPicker_ValueChanged(object sender, EventArgs e)
        {
            // Changes here also reach m_paymentdate while the picker is disabled, but it is
            // enabled only when free is chosen.
            m_paymentdate = (int) nudDayPicker.Value;
        }
    }
}
