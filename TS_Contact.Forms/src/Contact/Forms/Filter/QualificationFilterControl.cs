/*
 * Adds the qualifications checked in one tree view to a PersonFilter. LoadData fills the tree once
 * and sets the flag; until then AddFilterConditions leaves the filter unchanged and HasCondition
 * is false.
 */
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contact.Forms.Filter
{
	public partial class QualificationFilterControl : UserControl, IPersonFilterControl
	{
		private bool m_isInitialized;

		public QualificationFilterControl()
		{
			InitializeComponent();
			ctrlQualificationTreeView1.NoChecketItemsAsEmptyList = true;
		}

		public void LoadData()
		{
			if (m_isInitialized)
				return;

			ctrlQualificationTreeView1.Fill(ts_Module.None);
			m_isInitialized = true;
		}

		public string Caption => Contact.Forms.Properties.Resources.QualificationFilterControl_Caption;

		public int Sort => 10;

		public void AddFilterConditions(PersonFilter filter)
		{
			Requires.NotNull(filter, "filter");
			if (!m_isInitialized)
				return;

			// A null result is replaced by AllQualifications, an empty list sets the filter's
			// qualifications to null, and any other list is used as selected.
			var selectedQualifications = ctrlQualificationTreeView1.Qualifications;
			if (selectedQualifications == null)
				filter.Qualifications = ctrlQualificationTreeView1.AllQualifications;
			else if (selectedQualifications.Count == 0)
				filter.Qualifications = null;
			else
				filter.Qualifications = selectedQualifications;
		}

		/// <summary>
		/// True after LoadData when the tree returns null or a non-empty list; an empty list counts
		/// as no condition.
		/// </summary>
		public bool HasCondition => m_isInitialized && (ctrlQualificationTreeView1.Qualifications == null || ctrlQualificationTreeView1.Qualifications.Count > 0);

		public void ResetFilter()
		{
			ctrlQualificationTreeView1.SetAllCheckState(false);
			ctrlQualificationTreeView1.Refresh();
		}
	}
}
