/*
 * Edits one address object through a single-item BindingSource. The constructor binds postal code,
 * city, c/o and country to the address, and binds the read-only or enabled state of every field to
 * its IsLocked flag. The two street boxes stay outside the text binding: the Adresse setter splits
 * Str into them, and EndEdit joins them back, so callers must call EndEdit before reading Str.
 * When Germany is selected and the postal code has five characters, leaving the postal code fills
 * the city. Under the same condition, entering the first street box loads street suggestions and
 * shows a house-number box, whose text is appended to the street on validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Forms.Controls
{
	/// <summary>
	/// Defines the <see cref="ctrl_Anschrift"/> AdresseDe.
	/// </summary>
	public partial class ctrl_Anschrift : UserControl
	{
		private ts_DataAddress m_adresse;

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="ctrl_Anschrift"/> Klasse.
		/// </summary>
		public ctrl_Anschrift()
		{
			InitializeComponent();

				// Binding to the type lets every binding be created before any address exists; the
				// Adresse setter later puts the single real item into the source.
				bsAddress.DataSource = typeof(ts_DataAddress);

				// The street boxes are bound only for ReadOnly; their text is copied by hand in
				// Adresse and EndEdit.
				txtstreet1.DataBindings.Add("ReadOnly", bsAddress, "IsLocked");
				txtstreet2.DataBindings.Add("ReadOnly", bsAddress, "IsLocked");

				txt_Plz.MaxLength = 10;
				txt_Plz.DataBindings.Add("Text", bsAddress, "Plz", false, DataSourceUpdateMode.OnPropertyChanged);
				txt_Plz.DataBindings.Add("ReadOnly", bsAddress, "IsLocked");

				txt_Ort.MaxLength = 150;
				txt_Ort.DataBindings.Add("Text", bsAddress, "Ort", false, DataSourceUpdateMode.OnPropertyChanged);
				txt_Ort.DataBindings.Add("ReadOnly", bsAddress, "IsLocked");

				txt_co.MaxLength = 80;
				txt_co.DataBindings.Add("Text", bsAddress, "Co", false, DataSourceUpdateMode.OnPropertyChanged);
				txt_co.DataBindings.Add("ReadOnly", bsAddress, "IsLocked");

				// Formatting is on and null is used in both directions, so clearing the selection
				// writes null into Country and a null Country shows an empty editor.
				Binding countryDataBinding = cboCountry.DataBindings.Add("EditValue", bsAddress, "Country", true, DataSourceUpdateMode.OnPropertyChanged);
				countryDataBinding.DataSourceNullValue = null;
				countryDataBinding.NullValue = null;

				// Enabled must be the inverse of IsLocked, so Format negates the bound value:
				// IsLocked true gives Enabled false.
				cboCountry.DataBindings.Add("Enabled", bsAddress, "IsLocked").Format += new ConvertEventHandler((sender, e) => e.Value = !(bool)e.Value);
				cboCountry.Properties.DisplayMember = "LandLang";
				cboCountry.Properties.Columns.Add(new LookUpColumnInfo("LandLang", 160));
				cboCountry.Properties.Columns.Add(new LookUpColumnInfo("Land", 30));

				txtNumber.DataBindings.Add("ReadOnly", bsAddress, "IsLocked");
		}

		private void InitFormData()
		{
			// The country list is loaded from the cache only on the first address assignment and
			// reused afterwards.
			if (cboCountry.Properties.DataSource == null)
			{
				cboCountry.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataLand_C>(ts_BasicData.Land).ToArray<ts_DataLand>();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[NotNull]
		public ts_DataAddress Adresse
		{
			get
			{
				return m_adresse;
			}

			set
			{
				m_adresse = value;
				bsAddress.Clear();
				bsAddress.Add(value);
				InitFormData();

				// Example: "Hauptstr. 1\r\nHinterhaus" has the break at 11, giving "Hauptstr. 1"
				// and "Hinterhaus". A break at position 0 counts as no break, so the whole text
				// goes to the first box.
				int posOfRn = m_adresse.Str.IndexOf("\r\n");
				if (posOfRn > 0)
				{
					txtstreet1.Text = m_adresse.Str.Substring(0, posOfRn);
					if (posOfRn < m_adresse.Str.Length)
					{
						txtstreet2.Text = m_adresse.Str.Substring(posOfRn + 2, m_adresse.Str.Length - posOfRn - 2);
					}
				}
				else
				{
					txtstreet1.Text = m_adresse.Str;
					txtstreet2.Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// Uppercases the typed character only when the box is empty or all its text is selected,
		/// so typing "b" there gives "B".
		/// </summary>
		private void UpcaseStartChar(object sender, KeyPressEventArgs e)
		{
			var t = (TextBox)sender;
			if (t.Text == string.Empty || t.Text == t.SelectedText)
			{
				e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
			}
		}
		
		protected override void OnLayout(LayoutEventArgs e)
		{
		    base.OnLayout(e);
		    // Runs after every layout pass so label5 always ends just left of the postal code box,
		    // one right margin away from it.
		    label5.Location = new System.Drawing.Point(txt_Plz.Location.X - label5.Margin.Right - label5.Width, label5.Location.Y);
		}

		public void EndEdit()
		{
            // Bound fields are committed first, and then Str is rebuilt from both street boxes
            // with AddLine.
            bsAddress.EndEdit();
			m_adresse.Str = txtstreet1.Text.AddLine(txtstreet2.Text);
		}

		private void txt_Plz_Validated(object sender, EventArgs e)
		{
			// Validated fires after focus leaves the box. The looked-up city overwrites whatever
			// was typed into the city box.
			if (IsGermany && txt_Plz.Text.Length == 5)
			{
				txt_Ort.Text = AdressHelper.GetCity(txt_Plz.Text);
			}
		}

		private bool IsGermany
		{
			get
			{
				ts_DataLand land = cboCountry.EditValue as ts_DataLand;
				// Germany is recognised by the country Code "D".
				return land != null && land.Code == "D";
			}
		}

		private void txtstree1_Enter(object sender, EventArgs e)
		{
			if (IsGermany && txt_Plz.Text.Length == 5)
			{
				// Suggestions are reset on each entry so they follow the current postal code.
				// Outside Germany, or when the postal code is not five characters long, nothing
				// changes here.
				txtstreet1.AutoCompleteCustomSource.Clear();
				string[] streetnames = AdressHelper.GetStreets(txt_Plz.Text);

				if (streetnames.Any())
				{
					txtstreet1.AutoCompleteCustomSource.AddRange(streetnames);
					txtNumber.Visible = true;
					lblAdd.Visible = true;
				}
				else
				{
					txtNumber.Visible = false;
					lblAdd.Visible = false;
				}
			}
		}

		private void txtNumber_Validating(object sender, CancelEventArgs e)
		{
			// Appends the house number to the street with a space and empties the number box.
			// Clearing the suggestions makes the next entry reload them.
			txtstreet1.Text = txtstreet1.Text.AddWithSpace(txtNumber.Text);
			txtNumber.Text = string.Empty;
			txtstreet1.AutoCompleteCustomSource.Clear();
		}

		private void txt_Enter(object sender, EventArgs e)
		{
			// Entering any other address field hides the house-number box and its label.
			txtNumber.Visible = false;
			lblAdd.Visible = false;
		}
	}
}
