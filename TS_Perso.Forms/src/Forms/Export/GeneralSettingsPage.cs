using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Export;

namespace Jalbeno.Perso.Forms.Export {
	public partial class GeneralSettingsPage : UserControl, IWageDataExportProfileSettingsPage {
		ts_DataWageDataExportProfile m_profile;
		ExportProfileSettingsData m_settingsData;

		public GeneralSettingsPage() {

			InitializeComponent();

			InitializeBinding();
		}


		private void InitializeBinding() {
			// Binding to the type gives the sources their schema before a profile instance is
			// added.
			bsProfile.DataSource = typeof(ts_DataWageDataExportProfile);
			bsMailing.DataSource = typeof(SendMailSettings);

			folderTextBox.DataBindings.Add("Text", bsProfile, "DefaultExportPath");
			chkEmailExport.DataBindings.Add("Checked", bsMailing, "MailExportedFilesEnabled");
			// The list picker is enabled only while mailing of exported files is checked.
			ctrlDoubleList.DataBindings.Add("Enabled", chkEmailExport, "Checked");
		}

		public ts_DataWageDataExportProfile Profile
		{
			get { return m_profile; }
			set {
				// Assigning the same profile again returns early, so the binding sources are not
				// cleared and refilled.
				if (m_profile == value)
					return;

				if (m_profile != null) {
					bsProfile.Clear();
					bsMailing.Clear();
				}

				m_profile = value;

				if (m_profile != null) {
					bsProfile.Add(m_profile);
					bsMailing.Add(m_profile.SendMailSettings);
				}
				UpdateMailingControl();
			}
		}

		private void UpdateMailingControl() {
			var allItems = new ts_DataVerteiler_C(ts_evt.aktConnection, false, ts_Module.Perso);
			IEnumerable<ts_DataVerteiler> targetItems = null;

			IEnumerable<ts_DataVerteiler> sourceItems = allItems;
			// Without stored receivers, targetItems stays null and every distribution list starts
			// out as available, so none is preselected.
			if (m_profile != null && m_profile.SendMailSettings.MailingReceivers != null && m_profile.SendMailSettings.MailingReceivers.Count > 0) {
				// Receiver IDs are put in a set so each list can be looked up once; duplicate IDs
				// in the profile collapse to a single selection.
				var lookup = new HashSet<int>(m_profile.SendMailSettings.MailingReceivers);
				targetItems = allItems.Where(v => lookup.Contains(v.VerteilerID));
				// A list counts as selected only if its ID still exists among the loaded lists;
				// IDs that match no list are dropped from the display.
				sourceItems = allItems.Except(targetItems);
			}

			ctrlDoubleList.SetSourceItems(sourceItems, v => v.Verteilername);
			ctrlDoubleList.SetTargetItems(targetItems, v => v.Verteilername);
		}

		/// <summary>
		/// Gibt den Titel der Seite zurück.
		/// </summary>
		public string Caption
		{
			get { return Properties.Resources.GeneralSettingsPage_Caption; }
		}

		/// <summary>
		/// Gibt das Oberflächenobjekt zurück.
		/// </summary>
		public object PageControl
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Wird vor dem Schließen aufgerufen.
		/// </summary>
		/// <param name="args"></param>
		public void OnBeforeClosing(CancelEventArgs args) {
			bsProfile.EndEdit();
		}

		/// <summary>
		/// Wird vor dem Speichern aufgerufen und muss Benutzereingaben in die Datenbinding gespeicherten Objekte übertragen.
		/// </summary>
		/// <param name="args"></param>
		public void OnBeforeSaving(CancelEventArgs args) {
			bsProfile.EndEdit();

			// Die Liste der Verteiler in der Datenbindung steht auf ReadOnly und wird daher nicht gespeichert.
			// Die gewählten Einträge werden in das Datenbindungsobjekt übernommen.
			if (m_profile != null) {
				IEnumerable<ts_DataVerteiler> targetItems = ctrlDoubleList.GetTargetItems<ts_DataVerteiler>();
				// The profile's receiver list is replaced with the IDs of the selected lists; an
				// empty selection saves an empty list.
				m_profile.SendMailSettings.MailingReceivers = targetItems.Select(m => m.VerteilerID).ToList();
			}
		}

		/// <summary>
		/// Wird nach dem Aktualisieren von Daten aufgerufen, nachdem OnBeforeClose() aufgerufen wurde.
		/// </summary>
		public void RequestRefresh() {
		}

		/// <summary>
		/// Gibt die zugrundeliegenden Daten der Seite zurück.
		/// </summary>
		public ExportProfileSettingsData SettingsData
		{
			get
			{
				return m_settingsData;
			}
			set
			{
				m_settingsData = value;
				// The cast to object forces a reference comparison with null instead of any
				// overloaded equality operator.
				Profile = (object)m_settingsData == null ? null : m_settingsData.ExportProfile;
			}
		}
	}
}
