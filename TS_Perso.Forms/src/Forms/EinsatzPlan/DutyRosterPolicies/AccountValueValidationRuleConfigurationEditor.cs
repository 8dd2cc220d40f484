/*
 * Two editor controls let the user configure a validation rule: one compares a time account's
 * value against a number, the other compares a duty roster sum. Each constructor fills the lookup
 * lists, configures the two LookUpEdits and binds every input control to a BindingSource typed to
 * its configuration class. The host then calls Initialize, which supplies the configuration object
 * the bindings edit. ValidateChanges commits pending edits and checks the selection, and
 * SaveChanges returns that same object. Initialize must run before ValidateChanges or SaveChanges,
 * because m_configuration stays null until then.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan.DutyRosterPolicies;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.EinsatzPlan.DutyRosterPolicies
{
    [UsedImplicitly]
    public partial class AccountValueValidationRuleConfigurationEditor : UserControl, IValidationRuleConfigurationEditor
    {
        #region Felder
        private AccountValueValidationRuleConfiguration m_configuration;
        /// <summary>
        /// Lookup source for cboAccount; Initialize may append to it, and the LookUpEdit shows the
        /// same list instance.
        /// </summary>
        private List<ts_DataZeitkonten> m_accounts;
        private IList<KeyValuePair<ComparisonPredicate, string>> m_comparisonOperators;
        #endregion

        #region Konstruktor
        public AccountValueValidationRuleConfigurationEditor()
        {
            InitializeComponent();
            if (DesignUtilities.InDesignMode)
                return;

            InitializeLookupEditorsDataSources();   //wichtig: vor InitializeLookupEditors aufrufen
            InitializeLookupEditors();
            InitializeBindings();
        }
        
        private void InitializeLookupEditorsDataSources()
        {
            // Only accounts whose Formula is Guthaben or Sollzeit_Urlaub are offered for
            // selection.
            m_accounts = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten).
                Where(a => a.Formula.EqualsAny(ts_DataZeitkonten.eFormula.Guthaben, ts_DataZeitkonten.eFormula.Sollzeit_Urlaub)).
                ToList();

            // Pairs of each ComparisonPredicate value with its display text; Key is stored in the
            // configuration and Value is shown.
            m_comparisonOperators = ts_Tools.EnumToList<ComparisonPredicate>();
        }

        private void InitializeLookupEditors()
        {
            cboAccount.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cboAccount.Properties.ShowHeader = false;
            cboAccount.Properties.NullText = string.Empty;
            cboAccount.Properties.NullValuePrompt = Jalbeno.Core.Forms.Properties.Resources.AccountValueValidationRuleConfigurationEditor_NullValuePrompt;
            // EditValue becomes the account's ZeitKtoNr, so it can bind straight to the
            // configuration's AccountId.
            cboAccount.Properties.ValueMember = "ZeitKtoNr";
            cboAccount.Properties.DisplayMember = "Name";
            cboAccount.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboAccount.Properties.DataSource = m_accounts;

            cboComparisonOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cboComparisonOperator.Properties.ShowHeader = false;
            cboComparisonOperator.Properties.NullText = string.Empty;
            cboComparisonOperator.Properties.NullValuePrompt = Jalbeno.Core.Forms.Properties.Resources.AccountValueValidationRuleConfigurationEditor_NullValuePrompt;
            cboComparisonOperator.Properties.ValueMember = "Key";
            cboComparisonOperator.Properties.DisplayMember = "Value";
            cboComparisonOperator.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboComparisonOperator.Properties.DataSource = m_comparisonOperators;
        }

        private void InitializeBindings()
        {
            // A Type as DataSource gives the bindings a schema before any object exists; the real
            // configuration is added later in Initialize.
            bindingSource.DataSource = typeof(AccountValueValidationRuleConfiguration);

            txtMessage.DataBindings.Add("Text", bindingSource, "Message");
            txtComparisonValue.DataBindings.Add("Text", bindingSource, "ComparisonValue");
            // A cleared selection yields a null EditValue, which ValidateChanges rejects.
            cboAccount.DataBindings.Add("EditValue", bindingSource, "AccountId");
            cboComparisonOperator.DataBindings.Add("EditValue", bindingSource, "ComparisonOperator");
        }
		#endregion

        #region Properties
        /// <summary>
        /// The host places the returned control itself in its own layout.
        /// </summary>
        public object Control
        {
            get { return this; }
        }
		#endregion

        #region Methoden
        /// <summary>
        /// No copy is made: the bindings have already written the user's edits into this instance,
        /// which is the caller's own object when Initialize received one of the right type.
        /// </summary>
        public object SaveChanges()
        {
            return m_configuration;
        }

        public void Initialize(object configuration)
        {
            // Null or an object of another configuration type yields a fresh default configuration
            // instead of an error.
            m_configuration = configuration as AccountValueValidationRuleConfiguration;
            if (m_configuration == null)
                m_configuration = new AccountValueValidationRuleConfiguration();

            //wichtig, falls das verwendete Konto den kapazitiven Kriterien nicht genügt
            if (m_configuration.AccountId != 0 && m_accounts.All(a => a.ZeitKtoNr != m_configuration.AccountId))
            {
                // A stored account outside the filtered list would otherwise show as empty; for
                // example, AccountId 7 with no matching ZeitKtoNr is loaded by primary key and
                // appended so the lookup can display it.
                m_accounts.Add(ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, m_configuration.AccountId));
            }

            // Adding the object makes it the current item, so the bound controls load its values.
            bindingSource.Add(m_configuration);
        }

        public OperationResult ValidateChanges()
        {
            // Pushes values still held in the controls into m_configuration; without it the checks
            // below could see stale values.
            bindingSource.EndEdit();

            // Tests the control and AccountId. EditValue is null while nothing is selected, and AccountId 0 means no account.
            if (cboAccount.EditValue == null || m_configuration.AccountId == 0)
                return OperationResult.Failed(Resources.AccountValueValidationRuleConfigurationEditor_NoAccountSelected);

            // The comparison operator, comparison value and message are not checked here.
            return OperationResult.Succeeded();
        }
        #endregion
    }

    [UsedImplicitly]
    public partial class DutyRosterSumValueValidationRuleConfigurationEditor : UserControl, IValidationRuleConfigurationEditor
    {
        #region Felder
        private DutyRosterSumValueValidationRuleConfiguration m_configuration;
        private IList<KeyValuePair<ComparisonPredicate, string>> m_comparisonOperators;
        /// <summary>
        /// Lookup source for cboSum; it holds a single entry.
        /// </summary>
        private IList<KeyValuePair<Jalbeno.DataClasses.Perso.eSum, string>> m_sums;
        #endregion

        #region Konstruktor
        public DutyRosterSumValueValidationRuleConfigurationEditor()
        {
            InitializeComponent();
            if (DesignUtilities.InDesignMode)
                return;

            InitializeLookupEditorsDataSources();   //wichtig: vor InitializeLookupEditors aufrufen
            InitializeLookupEditors();
            InitializeBindings();
        }

        private void InitializeLookupEditorsDataSources()
        {
            // Only Übernahme_Dienstplan is offered, labelled with the description DienstplanSum
            // supplies for it.
            m_sums = new List<KeyValuePair<eSum, string>> { new KeyValuePair<eSum, string>(Jalbeno.DataClasses.Perso.eSum.Übernahme_Dienstplan,
                                                            Jalbeno.Perso.Einsatzplan.Summen.DienstplanSum.GetSumDescription(Jalbeno.DataClasses.Perso.eSum.Übernahme_Dienstplan)) };

            m_comparisonOperators = ts_Tools.EnumToList<ComparisonPredicate>();
        }

        private void InitializeLookupEditors()
        {
            cboSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cboSum.Properties.ShowHeader = false;
            cboSum.Properties.NullText = string.Empty;
            cboSum.Properties.NullValuePrompt = Jalbeno.Core.Forms.Properties.Resources.DutyRosterSumValueValidationRuleConfigurationEditor_NullValuePrompt;
            cboSum.Properties.ValueMember = "Key";
            cboSum.Properties.DisplayMember = "Value";
            cboSum.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboSum.Properties.DataSource = m_sums;

            cboComparisonOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            cboComparisonOperator.Properties.ShowHeader = false;
            cboComparisonOperator.Properties.NullText = string.Empty;
            cboComparisonOperator.Properties.NullValuePrompt = Jalbeno.Core.Forms.Properties.Resources.DutyRosterSumValueValidationRuleConfigurationEditor_NullValuePrompt;
            cboComparisonOperator.Properties.ValueMember = "Key";
            cboComparisonOperator.Properties.DisplayMember = "Value";
            cboComparisonOperator.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboComparisonOperator.Properties.DataSource = m_comparisonOperators;
        }

        private void InitializeBindings()
        {
            bindingSource.DataSource = typeof(DutyRosterSumValueValidationRuleConfiguration);

            txtMessage.DataBindings.Add("Text", bindingSource, "Message");
            txtComparisonValue.DataBindings.Add("Text", bindingSource, "ComparisonValue");
            // Keys of m_sums are eSum values, so EditValue maps directly onto ValidatingSum.
            cboSum.DataBindings.Add("EditValue", bindingSource, "ValidatingSum");
            cboComparisonOperator.DataBindings.Add("EditValue", bindingSource, "ComparisonOperator");
        }
		#endregion

        #region Properties
        public object Control
        {
            get { return this; }
        }
		#endregion

        #region Methoden
        public object SaveChanges()
        {
            return m_configuration;
        }

        public void Initialize(object configuration)
        {
            // As in the account editor, a missing or mismatched configuration is replaced by a new
            // default one.
            m_configuration = configuration as DutyRosterSumValueValidationRuleConfiguration;
            if (m_configuration == null)
                m_configuration = new DutyRosterSumValueValidationRuleConfiguration();

            bindingSource.Add(m_configuration);
        }

        public OperationResult ValidateChanges()
        {
            bindingSource.EndEdit();

            // eSum.NULL counts as no sum chosen; the operator and comparison value are left
            // unchecked.
            if (m_configuration.ValidatingSum == eSum.NULL)
                return OperationResult.Failed(Resources.DutyRosterSumValueValidationRuleConfigurationEditor_NoSumSelected);

            return OperationResult.Succeeded();
        }
        #endregion
    }
}
