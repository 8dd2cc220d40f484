/*
 * Presents a dependency-resolved options control as an options page: load and save calls go
 * straight to that one control, and the page reports a fixed order index, a caption and category
 * from resources, and a false user-setting flag.
 */
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Properties = Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms
{
    public class CashFundPositionValidationOptionPage : IOptionsPage
    {
        private readonly CashFundPositionValidationOptionControl m_control;

        public CashFundPositionValidationOptionPage()
        {
            // Resolved once per page, so OptionsControl, LoadSettings and SaveSettings all act on
            // the same control instance.
            m_control = Dependency.Resolve<CashFundPositionValidationOptionControl>();
        }

        public int OrderIndex
        {
            get { return 100; }
        }
        public string PageCaption
        {
            get
            {
                return Properties.Resources.CashFundPositionValidationOptionPage_PageCaption;
            }
        }

        public object OptionsControl
        {
            get
            {
                return m_control;
            }
        }

        public void SaveSettings()
        {
            m_control.SaveSettings();
        }

        public void LoadSettings()
        {
            m_control.LoadSettings();
        }

        public bool IsUserSetting
        {
            // Constant false, so this page never reports its settings as per-user.
            get { return false; }
        }

        public string Category
        {
            get
            {
                return Properties.Resources.CashFundPositionValidationOptionPage_Category;
            }
        }
    }
}
